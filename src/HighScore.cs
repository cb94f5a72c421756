/*
 * Holds the five-row high-score table as names, scores and their labels, with row 1 the highest.
 * Start loads the rows from the PlayerPrefs keys Score1 to Score5 and Name1 to Name5. Dead's
 * GameOver rewrites the fields, labels and keys when a new score ranks.
 */
using UnityEngine;

public class HighScore : MonoBehaviour
{
  public UIInput input;
  public UILabel name1Label;
  public UILabel name2Label;
  public UILabel name3Label;
  public UILabel name4Label;
  public UILabel name5Label;
  public UILabel scores1Label;
  public UILabel scores2Label;
  public UILabel scores3Label;
  public UILabel scores4Label;
  public UILabel scores5Label;
  /// <summary>
  /// Start replaces these inline values. A score key that was never saved reads as the PlayerPrefs
  /// default of 0.
  /// </summary>
  public int score1 = 3;
  public int score2 = 3;
  public int score3 = 3;
  public int score4 = 3;
  public int score5 = 3;
  public string name1="PLAYER";
  public string name2="PLAYER";
  public string name3="PLAYER";
  public string name4="PLAYER";
  public string name5="PLAYER";
  void Start()
  {
    score1 = PlayerPrefs.GetInt("Score1");
    score2 = PlayerPrefs.GetInt("Score2");
    score3 = PlayerPrefs.GetInt("Score3");
    score4 = PlayerPrefs.GetInt("Score4");
    score5 = PlayerPrefs.GetInt("Score5");
    scores1Label.text = score1.ToString("f0");
    scores2Label.text = score2.ToString("f0");
    scores3Label.text = score3.ToString("f0");
    scores4Label.text = score4.ToString("f0");
    scores5Label.text = score5.ToString("f0");

    name1 = PlayerPrefs.GetString("Name1");
    name2 = PlayerPrefs.GetString("Name2");
    name3 = PlayerPrefs.GetString("Name3");
    name4 = PlayerPrefs.GetString("Name4");
    name5 = PlayerPrefs.GetString("Name5");
    name1Label.text = name1;
    name2Label.text = name2;
    name3Label.text = name3;
    name4Label.text = name4;
    name5Label.text = name5;
  }
}
