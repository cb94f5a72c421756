/*
 * Handles a ball leaving the playfield through this trigger and, once the last life is gone, runs
 * game over and the high-score update. OnTriggerEnter plays a lost-ball sound, destroys cloned
 * balls, and then either uses up one pending multiball loss or takes a life from balls.Lives and
 * raises DeadBall with the new count. With lives left, the main ball goes back to its start
 * position and the launch animation and button appear. At exactly zero lives, GameOver runs after
 * the lost-ball clip and ranks scoreLabel.Score against the five rows held in highScore, saving
 * them to PlayerPrefs.
 */
using UnityEngine;
using System;
using System.Collections;

public class Dead : MonoBehaviour
{
  [SerializeField] private Balls   balls;
  [SerializeField] private ScoreLabel scoreLabel;
  [SerializeField] private HighScore highScore;
  [SerializeField] private AnimationClip down;
  [SerializeField] private AnimationClip up;
  [SerializeField] private GameObject restartButton;
  [SerializeField] private Transform ballTransform;
  [SerializeField] private Animation animHighWay;
  [SerializeField] private GameObject buttonPress;
  [SerializeField] private AudioClip ballLostAudioClip;
  [SerializeField] private AudioClip gameOverAudioClip;
  [SerializeField] private GameObject buttonHSBackMenu;
  [SerializeField] private GameObject buttonHSBackGameOver;
  [SerializeField] private CameraAnimations cameraAnimations;
  [SerializeField] private float pictureTime=2f;
  [SerializeField] private GameObject picture;
  /// <summary>
  /// Finishing place from the last GameOver. It is 0 when the score made no entry and 1 to 5
  /// otherwise, and it is read through Place.
  /// </summary>
  private                  int       place;
  /// <summary>
  /// Number of ball losses still to absorb during multiball. While it is above zero, a loss lowers
  /// this count instead of taking a life. It is written from outside through Multiball.
  /// </summary>
  private                  int       multiball;
  /// <summary>
  /// Carries the lives left after a normal ball loss, or 0 from Restart. GateActivator,
  /// GoldRushGate and PictureController subscribe to it.
  /// </summary>
  public event Action<int> DeadBall;
  public   int             Place { get { return place; } }
  public   int             Multiball { get { return multiball; } set { multiball=value; } }

  void OnTriggerEnter(Collider other)
  {
   
   // Every collider that enters plays the lost-ball clip at low volume. GameOver sets the volume
   // back to 1 for its own clip.
   audio.volume=0.1f;
   audio.PlayOneShot(ballLostAudioClip);
    
    // Extra balls are matched by the name Unity gives to instantiated copies and are destroyed.
    // The main ball is never destroyed here, only moved.
    if(other.gameObject.name=="Ball(Clone)")
    {
      Destroy(other.gameObject);
    }
    if(multiball>0)
    {
      // During multiball the main ball is parked far to the right with gravity off rather than
      // destroyed. The respawn below brings it back with gravity on.
      if(other.gameObject.name=="BallMain")
      {
        other.transform.position = Vector3.right*200;
        other.rigidbody.useGravity=false;
      }
      // Example: with Multiball set to 2, the first loss leaves 1 and the second reaches 0, which
      // ends multiball. No life is taken for either loss.
      multiball-=1;
      Debug.LogWarning("multiball -= 1   " + multiball.ToString("f0"));
      // Clearing the zone flags and setting MultiballExit lets cameraAnimations leave multiball.
      // FindBall then hands the camera a remaining clone to follow, if one exists.
      if(multiball==0)
      {
        cameraAnimations.ToArrZone=false;
        cameraAnimations.ToFishZone=false;
        cameraAnimations.ToKickersZone=false;
        cameraAnimations.ToKickersZoneExit=false;
        cameraAnimations.ToStopZone=false;
        cameraAnimations.MultiballExit=true;
        Debug.Log("ExitMultiball");
        StartCoroutine(FindBall(0.1f));
      }

    }else
    {
      // A normal loss clears the temporary follow target and every camera zone flag, including
      // MultiballExit.
      if(cameraAnimations.BallTransformTemp!=null)
      {
        cameraAnimations.BallTransformTemp=null;
      }
      cameraAnimations.ToArrZone=false;
      cameraAnimations.ToKickersZone=false;
      cameraAnimations.ToFishZone=false;
      cameraAnimations.ToKickersZoneExit=false;
      cameraAnimations.ToStopZone=false;
      cameraAnimations.MultiballExit=false;
      Debug.Log("balls.Lives -= 1;");
      // Example: Lives 3 becomes 2, DeadBall(2) fires, and the ball respawns because 2 is above
      // zero.
      int lives = balls.Lives-1;
      balls.Lives=lives;
      if(DeadBall!=null)
      {
        DeadBall(lives);
      }
      if(lives>0)
      {
        // The fixed spawn point and the restored gravity also undo the multiball parking of the
        // main ball.
        ballTransform.position = new Vector3(12.9f, -0.3f, -12f);
        ballTransform.rigidbody.useGravity=true;

        animHighWay.Play();
        buttonPress.SetActive(true);
      }else
      {
        // Only exactly zero starts game over. A negative count, reached when Lives was already 0,
        // skips it.
        if(lives==0)
        {
          // Waiting for the length of the lost-ball clip makes the game-over clip start after the
          // lost-ball clip ends.
          StartCoroutine(GameOver(ballLostAudioClip.length));
         ballTransform.rigidbody.useGravity=true;
        }
        Debug.Log("StartCoroutine(GameOver(ballLostAudioClip.length));"+ lives.ToString("f0"));
      }
    }
  }
  /// <summary>
  /// Shows the game-over UI after the delay, then places the final score in the five-row table held
  /// by highScore.
  /// </summary>
  IEnumerator GameOver(float time)
  {
    yield return new WaitForSeconds(time);
    audio.volume=1f;
    audio.PlayOneShot(gameOverAudioClip);
    restartButton.SetActive(true);
    // The down clip plays on the high-score panel, and the panel's back button is swapped for its
    // game-over variant.
    highScore.animation.clip=down;
    highScore.animation.Play();
    buttonHSBackMenu.SetActive(false);
    buttonHSBackGameOver.SetActive(true);
    Debug.Log("GameOver");
    // This is reset first so that Place reads 0 when none of the branches below matches.
    place=0;
    // The ranges are disjoint, so at most one branch runs. Example: with 500, 400, 300, 200, 100
    // in the table, a score of 250 matches only the fourth-place branch. A score equal to score5 or
    // lower makes no entry.
    if(scoreLabel.Score>highScore.score5 && scoreLabel.Score<=highScore.score4)
    {
      Debug.Log("5 mecto");
      place=5;     
      highScore.name5Label.gameObject.SetActive(false);
      highScore.input.gameObject.SetActive(true);
      highScore.input.text="YOU NAME";
      highScore.input.transform.localPosition = new Vector3(highScore.input.transform.localPosition.x,highScore.input.transform.localPosition.y,2);
      highScore.score5=scoreLabel.Score;
      highScore.scores5Label.text=scoreLabel.Score.ToString("f0");
      PlayerPrefs.SetInt("Score5",scoreLabel.Score);
    }
    // Each higher place copies rows down from the bottom first, starting with row five, so no row
    // is overwritten before it is copied. Example: with 500, 400, 300, 200, 100 and a score of
    // 250, row five takes 200 and row four's name, then row four becomes 250.
    if(scoreLabel.Score>highScore.score4 && scoreLabel.Score<=highScore.score3)
    {
      Debug.Log("4 mecto");
      place=4;       
      highScore.name4Label.gameObject.SetActive(false);
      highScore.input.gameObject.SetActive(true);
      highScore.input.text="YOU NAME";
      // The input's z moves one step per row, from 2 at fifth place to -2 at first.
      highScore.input.transform.localPosition = new Vector3(highScore.input.transform.localPosition.x,highScore.input.transform.localPosition.y,1);
      highScore.score5=highScore.score4;
      highScore.scores5Label.text=highScore.score5.ToString("f0");
      PlayerPrefs.SetInt("Score5",highScore.score5);
      highScore.name5=highScore.name4;
      highScore.name5Label.text=highScore.name5;
      PlayerPrefs.SetString("Name5",highScore.name5);
      highScore.score4=scoreLabel.Score;
      highScore.scores4Label.text=scoreLabel.Score.ToString("f0");
      PlayerPrefs.SetInt("Score4",scoreLabel.Score);
    }
    if(scoreLabel.Score>highScore.score3 && scoreLabel.Score<=highScore.score2)
    {
      Debug.Log("3 mecto");
      place=3;       
      highScore.name3Label.gameObject.SetActive(false);
      highScore.input.gameObject.SetActive(true);
      highScore.input.text="YOU NAME";
      highScore.input.transform.localPosition = new Vector3(highScore.input.transform.localPosition.x,highScore.input.transform.localPosition.y,0);
      highScore.score5=highScore.score4;
      highScore.scores5Label.text=highScore.score5.ToString("f0");
      PlayerPrefs.SetInt("Score5",highScore.score5);
      highScore.score4=highScore.score3;
      highScore.scores4Label.text=highScore.score4.ToString("f0");
      PlayerPrefs.SetInt("Score4",highScore.score4);
      highScore.name5=highScore.name4;
      highScore.name5Label.text=highScore.name5;
      PlayerPrefs.SetString("Name5",highScore.name5);
      highScore.name4=highScore.name3;
      highScore.name4Label.text=highScore.name4;
      PlayerPrefs.SetString("Name4",highScore.name4);
      highScore.score3=scoreLabel.Score;
      highScore.scores3Label.text=scoreLabel.Score.ToString("f0");
      PlayerPrefs.SetInt("Score3",scoreLabel.Score);
    }
    // A score equal to an entry ranks below it. For example, a score equal to score1 but above
    // score2 takes place 2.
    if(scoreLabel.Score>highScore.score2 && scoreLabel.Score<=highScore.score1)
    {
      Debug.Log("2 mecto");
      place=2;       
      highScore.name2Label.gameObject.SetActive(false);
      highScore.input.gameObject.SetActive(true);
      highScore.input.text="YOU NAME";
      highScore.input.transform.localPosition = new Vector3(highScore.input.transform.localPosition.x,highScore.input.transform.localPosition.y,-1);
      highScore.score5=highScore.score4;
      highScore.scores5Label.text=highScore.score5.ToString("f0");
      PlayerPrefs.SetInt("Score5",highScore.score5);
      highScore.score4=highScore.score3;
      highScore.scores4Label.text=highScore.score4.ToString("f0");
      PlayerPrefs.SetInt("Score4",highScore.score3);
      highScore.score3=highScore.score2;
      highScore.scores3Label.text=highScore.score3.ToString("f0");
      PlayerPrefs.SetInt("Score3",highScore.score2);
      highScore.name5=highScore.name4;
      highScore.name5Label.text=highScore.name5;
      PlayerPrefs.SetString("Name5",highScore.name5);
      highScore.name4=highScore.name3;
      highScore.name4Label.text=highScore.name4;
      PlayerPrefs.SetString("Name4",highScore.name4);
      highScore.name3=highScore.name2;
      highScore.name3Label.text=highScore.name3;
      PlayerPrefs.SetString("Name3",highScore.name3);
      highScore.score2=scoreLabel.Score;
      highScore.scores2Label.text=scoreLabel.Score.ToString("f0");
      PlayerPrefs.SetInt("Score2",scoreLabel.Score);
    }
    // First place has no upper bound, so any score above score1 lands here and every row shifts
    // down by one.
    if(scoreLabel.Score>highScore.score1)
    {
      Debug.Log("1 mecto");
      place=1;       
      highScore.name1Label.gameObject.SetActive(false);
      highScore.input.gameObject.SetActive(true);
      highScore.input.text="YOU NAME";
      highScore.input.transform.localPosition = new Vector3(highScore.input.transform.localPosition.x,highScore.input.transform.localPosition.y,-2);
      highScore.score5=highScore.score4;
      highScore.scores5Label.text=highScore.score5.ToString("f0");
      PlayerPrefs.SetInt("Score5",highScore.score5);
      highScore.score4=highScore.score3;
      highScore.scores4Label.text=highScore.score4.ToString("f0");
      PlayerPrefs.SetInt("Score4",highScore.score3);
      highScore.score3=highScore.score2;
      highScore.scores3Label.text=highScore.score3.ToString("f0");
      PlayerPrefs.SetInt("Score3",highScore.score2);
      highScore.score2=highScore.score1;
      highScore.scores2Label.text=highScore.score2.ToString("f0");
      PlayerPrefs.SetInt("Score2",highScore.score1);
      highScore.name5=highScore.name4;
      highScore.name5Label.text=highScore.name5;
      PlayerPrefs.SetString("Name5",highScore.name5);
      highScore.name4=highScore.name3;
      highScore.name4Label.text=highScore.name4;
      PlayerPrefs.SetString("Name4",highScore.name4);
      highScore.name3=highScore.name2;
      highScore.name3Label.text=highScore.name3;
      PlayerPrefs.SetString("Name3",highScore.name3);
      highScore.name2=highScore.name1;
      highScore.name2Label.text=highScore.name2;
      PlayerPrefs.SetString("Name2",highScore.name2);
      highScore.score1=scoreLabel.Score;
      highScore.scores1Label.text=scoreLabel.Score.ToString("f0");
      PlayerPrefs.SetInt("Score1",scoreLabel.Score);
    }
  }
  /// <summary>
  /// After a short delay, points the camera at the first object named like a cloned ball. If none
  /// is found, the follow target stays as it was.
  /// </summary>
  IEnumerator FindBall(float time)
  {
      yield return new WaitForSeconds(time);
      GameObject ballTempGO = GameObject.Find("Ball(Clone)");
      if(ballTempGO!=null)
      {
        cameraAnimations.BallTransformTemp=ballTempGO.transform;
      }
  }
  /// <summary>
  /// Raising DeadBall with 0 triggers the zero-lives handling in subscribers: GoldRushGate closes
  /// an open gate, and PictureController shows its game-over picture and clears its shown flags.
  /// </summary>
  public void Restart()
  {
    if(DeadBall!=null)
    {
      DeadBall(0);
    }
  }
}
