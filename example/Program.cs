// Does Unity's part for the score screen: builds the scene, calls Start, loads the scene again
// when it is asked for, and turns each typed command into a button press.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

// The constructor loads the scene, so the first printed state is what Start left.
var host = new Host();
Console.WriteLine(host.Shown());
for (string line; (line = Console.ReadLine()) != null;)
{
    Console.WriteLine(host.Press(line));
}

public class Host
{
    // Kept for the whole run, as an asset is.
    public readonly HighScore Asset = new HighScore();
    public ScoreController Controller;
    /// <summary>
    /// Objects reported by Shown, in the order added: the controller's GameObject fields, then
    /// hsText.
    /// </summary>
    List<GameObject> _scene;

    public Host()
    {
        LoadScene();
    }

    /// <summary>
    /// Builds a new controller and scene on each call; Asset is kept, so the score list survives
    /// reloads.
    /// </summary>
    void LoadScene()
    {
        Controller = new GameObject("ScoreController").AddComponent<ScoreController>();
        _scene = new List<GameObject>();
        foreach (var field in typeof(ScoreController).GetFields().Where(f => f.FieldType == typeof(GameObject)))
        {
            _scene.Add(new GameObject(field.Name));
            field.SetValue(Controller, _scene.Last());
        }
        // nick and playerCtrl stay out of _scene, so Shown never lists them.
        Controller.nick = new GameObject("nick").AddComponent<TMP_InputField>();
        Controller.hsText = new GameObject("hsText").AddComponent<TextMeshProUGUI>();
        _scene.Add(Controller.hsText.gameObject);
        Controller.playerCtrl = new GameObject("PlayerCtrl").AddComponent<PlayerCtrl>();
        Controller.hs = Asset;
        Controller.Instructions.SetActive(false);
        // Start is non-public, so it runs through reflection, after every field and the asset are
        // set.
        typeof(ScoreController).GetMethod("Start", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Controller, null);
    }

    public string Press(string command)
    {
        // A count of 2 keeps later spaces: "nick Dragon fly" gives text "Dragon fly", and a bare
        // word gives empty text.
        var words = command.Split(' ', 2);
        var text = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "trophy": Controller.OpenScoreTable(); break;
            case "credits": Controller.OpenCredits(); break;
            case "instructions": Controller.OpenIstruction(); break;
            case "back": Controller.BackToMenu(); break;
            // float.Parse throws on empty or non-numeric text, so "gameover" alone fails before
            // NewScore runs.
            case "gameover": ScoreGui.SetFinalScore(float.Parse(text)); Controller.NewScore(); break;
            case "nick": Controller.nick.text = text; Controller.ConfirmNick(); break;
            default: return "commands: trophy, credits, instructions, back, gameover N, nick TEXT";
        }
        // A reload requested during the command is served here, cleared first, so the printed
        // state comes from the fresh scene.
        if (SceneManager.requested != null)
        {
            SceneManager.requested = null;
            LoadScene();
        }
        return Shown();
    }

    public string Shown()
    {
        var shown = string.Join(" ", _scene.Where(o => o.activeSelf).Select(o => o.name));
        return Controller.hsText.gameObject.activeSelf ? shown + "\n" + Controller.hsText.text : shown;
    }
}
