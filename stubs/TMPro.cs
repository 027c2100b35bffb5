// Stand-in for TextMesh Pro: only the text of the two components this project uses.
using UnityEngine;

namespace TMPro
{
    public class TMP_InputField : MonoBehaviour
    {
        public string text = "";
    }

    public class TextMeshProUGUI : MonoBehaviour
    {
        public string text = "";
    }
}
