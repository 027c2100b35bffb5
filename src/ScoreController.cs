/*
 * Keeps a table of at most five named high scores in hs._highScoresList, stores it in PlayerPrefs
 * under numbered Name and Score keys, and switches menu panels on and off for the UI buttons. On
 * Start the list is written out and then read back, with five default entries if no keys exist.
 * After a run, ConfirmNick cleans up the typed nickname and calls UpdateScore, which places the
 * final score in descending order, trims the list to five and reloads the scene. OpenScoreTable
 * shows the list as text through MakeScore.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class ScoreController : MonoBehaviour
{
    PlayerPrefs _playerPrefs = new PlayerPrefs();
    public PlayerCtrl playerCtrl;
    public HighScore hs;

    public GameObject newScore;
    public GameObject retry;
    public GameObject start;
    public GameObject exit;
    public GameObject back;

    public GameObject TrophyButton;
    public GameObject credits;

    public TMP_InputField nick;
    public TextMeshProUGUI hsText;
    /// <summary>
    /// Name used for the next inserted score; it stays empty until ConfirmNick sets it.
    /// </summary>
    string _nickStr = "";
    /// <summary>
    /// Sets the table size: the keys LoadFile reads (1 to 5), the trim in UpdateScore and the rows
    /// MakeScore prints.
    /// </summary>
    const int _maxHighscorePlace = 5;
    public GameObject PlayerPref;
   public GameObject CreditsBtn;

    public GameObject Instructions;
    public GameObject InstructionBtn;

    public GameObject GameTitleText;
    // Start is called before the first frame update
    void Start()
    {
        retry.SetActive(false);
        newScore.SetActive(false);
        hsText.gameObject.SetActive(false);
        back.SetActive(false);
        credits.SetActive(false);
        start.SetActive(true);
        exit.SetActive(true);
        // Saving before loading writes any entries already in the list to Name1..N and Score1..N;
        // with an empty list nothing is written and LoadFile reads whatever keys exist.
        SaveFile();
        LoadFile();


    }

    void LoadFile()
    {
        hs._highScoresList.Clear();
        for (int i = 1; i < _maxHighscorePlace + 1; i++)
        {
            if (PlayerPrefs.HasKey("Name" + i))
            {
                // Only the Name key is tested; the score is read from the Score key with the same
                // index.
                HighScore.PlayerScore listElementPlayer = new HighScore.PlayerScore(PlayerPrefs.GetFloat("Score" + i), PlayerPrefs.GetString("Name" + i));
                hs._highScoresList.Add(listElementPlayer);

            }
        }
        // Fallback for when no key was found, given in descending order so that UpdateScore's
        // insertion works on it.
        if (hs._highScoresList.Count() == 0)
        {
            hs._highScoresList.Add(new HighScore.PlayerScore(2137, "Jan"));
            hs._highScoresList.Add(new HighScore.PlayerScore(997, "Doge"));
            hs._highScoresList.Add(new HighScore.PlayerScore(666, "BONZO"));
            hs._highScoresList.Add(new HighScore.PlayerScore(456, "John"));
            hs._highScoresList.Add(new HighScore.PlayerScore(234, "Bob"));
        }
    }

    void SaveFile()
    {
        int index = 0;
        foreach (var pairScore in hs._highScoresList)
        {
            // Incrementing first makes the keys 1-based, which matches LoadFile's loop.
            index++;
            PlayerPrefs.SetString("Name" + index, pairScore.Name);
            PlayerPrefs.SetFloat("Score" + index, pairScore.Score);
        }
    }

    public void OpenCredits()
    {
        // Works as a toggle: the credits panel's own active state decides between opening and
        // closing.
        if (!credits.activeSelf)
        {
            newScore.SetActive(false);
            hsText.gameObject.SetActive(false);          
            exit.SetActive(false);
            start.SetActive(false);
          
            credits.SetActive(true);
            GameTitleText.gameObject.SetActive(false);
            ChangeToBack();
        }
        else
        {
            credits.SetActive(false);
            start.SetActive(true);
            exit.SetActive(true);
            GameTitleText.gameObject.SetActive(true);
            ChangeToTrophy();
        }
    }

    public void OpenIstruction()
    {
        MenuOpen(false);
        InstructionBtn.SetActive(false);
        CreditsBtn.SetActive(false);
        Instructions.SetActive(true);
        PlayerPref.SetActive(false);
        GameTitleText.gameObject.SetActive(false);
        ChangeToBack();
    }

    public void ChangeToTrophy()
    {
        back.gameObject.SetActive(false);
        TrophyButton.gameObject.SetActive(true);
        CreditsBtn.SetActive(true);
        GameTitleText.gameObject.SetActive(true);
    }

    public void ChangeToBack()
    {       
        back.gameObject.SetActive(true);
        TrophyButton.gameObject.SetActive(false);
        GameTitleText.gameObject.SetActive(false);
    }

    public void UpdateScore()
    { 
      if (hs._highScoresList.Count > 0)
      {
        foreach(HighScore.PlayerScore entry in hs._highScoresList)
        {
            if (entry.Score < ScoreGui.GetFinalScore())
            {
                // Inserting before the first lower entry keeps the order descending: with [100,
                // 50] and a final score of 70, 70 goes to index 1, giving [100, 70, 50]. An equal
                // score does not pass the test, so a tie goes after the existing entry.
                hs._highScoresList.Insert(hs._highScoresList.IndexOf(entry), new HighScore.PlayerScore(ScoreGui.GetFinalScore(), _nickStr));
                if (hs._highScoresList.Count > _maxHighscorePlace)
                {
                    hs._highScoresList.Remove(hs._highScoresList.Last());
                }
                // Leaving the loop right after the list changes is required, because continuing a
                // foreach over a modified List throws InvalidOperationException.
                break;
            }

        }
     
            // With free places left and no insert done, a score not above the current last entry is
            // appended.
            if (hs._highScoresList.Count < _maxHighscorePlace)
            {
                // With [100, 50] and a final score of 30, no entry is lower, so the list becomes
                // [100, 50, 30]. In a descending list an inserted score is above the last entry,
                // so this test also stops a second copy from being added.
                if (ScoreGui.GetFinalScore() <= hs._highScoresList.Last().Score)
                {
                    hs._highScoresList.Add(new HighScore.PlayerScore(ScoreGui.GetFinalScore(), _nickStr));
                }
            }

        }
        else
        {
            hs._highScoresList.Add(new HighScore.PlayerScore(ScoreGui.GetFinalScore(), _nickStr));
        }


        // Nothing here writes to PlayerPrefs; saving is left to SaveFile in Start.
        playerCtrl.ReloadScene();


    }

    public void MakeScore()
    {
        hsText.text = "HighScore: \n";
        for (int i = 0; i < _maxHighscorePlace; i++)
        {
            string nameText = string.Empty;
            string scoreText = string.Empty;
            // True while i < Count; rows past the stored entries print with a blank name and
            // score, for example "4.  - ".
            if (hs._highScoresList.Count - i >= 1)
            {
                nameText = hs._highScoresList[i].Name;
                // The "0" format rounds to a whole number, so 2137.6 shows as 2138.
                scoreText = hs._highScoresList[i].Score.ToString("0");
            }
            hsText.text += (1 + i) + ". " + nameText + " - " + scoreText + "\n";
        }        
   
    }
    //open table score
     public void OpenScoreTable()
    {
        retry.SetActive(false);
        MenuOpen(false);
        hsText.gameObject.SetActive(true);
        back.SetActive(true);
        credits.SetActive(false);
        GameTitleText.gameObject.SetActive(false);
        MakeScore();
    }

    public void BackToMenu()
    {
        // Returns from the instruction, credits or score view; ChangeToTrophy brings back the
        // title and the credits button.
        PlayerPref.SetActive(true);
        ChangeToTrophy();
        credits.SetActive(false);
        Instructions.SetActive(false);
        InstructionBtn.SetActive(true);
        MenuOpen(true);
        hsText.gameObject.SetActive(false);
    }
    
    void MenuOpen(bool active)
    {
        start.SetActive(active);
        exit.SetActive(active);
    }

    public void NewScore()
    {
        newScore.SetActive(true);
    }
    
    public void ConfirmNick()
    {
        _nickStr = nick.text;

        // Empty input becomes "Name"; longer input keeps its first five characters, so "Alexander"
        // becomes "Alexa".
        if (_nickStr.Length == 0)
        {
            _nickStr = "Name";
        }
        else if (_nickStr.Length > 5)
        {
            _nickStr = _nickStr.Substring(0, 5);
        }

        UpdateScore();
    }
}
