/*
 * Shows one full-screen picture at a time in response to events from other table parts and from
 * Dead. Each handler maps its event to an index into picture. Every handler except CrazyFish shows
 * its picture once per game, tracked by an isPicNShow flag that zero lives resets. ShowPicture
 * only records the request; Update then runs it in two phases: slow motion at time scale 0.25,
 * then a freeze at time scale 0 with picture[0] and the chosen picture active. Both phases count
 * fixed steps per frame, because scaled time stops at time scale 0.
 */
using UnityEngine;
using System.Collections;

public class PictureController : MonoBehaviour 
{
  /// <summary>
  /// Index 0 is a backdrop shown with every picture. Indices 1 to 13 are used, so the array needs
  /// at least 14 entries.
  /// </summary>
  [SerializeField] private GameObject[]    picture;
  [SerializeField] private CrazyFish       crazyFish;
  [SerializeField] private StopZone        stopZone;
  [SerializeField] private BigLamps        bigLamps;
  [SerializeField] private Controller5x    controller5x;
  [SerializeField] private TubeMultiball   tubeMultiball;
  [SerializeField] private Arrow           arrow;
  [SerializeField] private ScoreLabel      scoreLabel;
  [SerializeField] private BonusGates      bonusGates;
  [SerializeField] private Dead            dead;
  [SerializeField] private GoldRushGate    goldRushGate;

          private  bool   isShow;
          private  float  t;
          private  float  scaleTime=1f;
   [SerializeField] private  float  pictureTime=2f;
          private  bool   block;
          private  int    idMemory;
          private  bool   scale;
          private  int    pic;
          private  bool   showed;
          private  GameObject currentPicture;
          private  bool       isPic2Show;
          private  bool       isPic3Show;
          private  bool       isPic4Show;
          private  bool       isPic5Show;
          private  bool       isPic6Show;
          private  bool       isPic7Show;
          private  bool       isPic8Show;
          private  bool       isPic9Show;
          private  bool       isPic10Show;
          private  bool       isPic11Show;
          private  bool       isPic12Show;
          private  bool       isPic13Show;
  void Awake()
  {
    crazyFish.CrazyFishPicture+=CrazyFish;
    bigLamps.LeftTargets += LeftTargets;
    stopZone.ExitInTube += ExitInTube;
    controller5x.Bonus5x += Bonus5x;
    tubeMultiball.MultiballPicture += Multiball;
    arrow.AddLive += AddLive;
    scoreLabel.Clock+=Clock;
    bonusGates.RightTarget+=RightTarget;
    dead.DeadBall += GameOver;
    goldRushGate.GoldRushGateOpen +=GoldRushGateOpen; 
  }

  void OnDestroy()
  {
    crazyFish.CrazyFishPicture-=CrazyFish;
    bigLamps.LeftTargets -= LeftTargets;
    controller5x.Bonus5x -= Bonus5x;
    stopZone.ExitInTube -= ExitInTube;
    tubeMultiball.MultiballPicture -= Multiball;
    arrow.AddLive -= AddLive;
    scoreLabel.Clock-=Clock;
    bonusGates.RightTarget-=RightTarget;
    dead.DeadBall -= GameOver;
    goldRushGate.GoldRushGateOpen -=GoldRushGateOpen; 
  }
  private void CrazyFish()
  {
    ShowPicture(1);
  }
  /// <summary>
  /// Target values 1, 2, 3 and 4 show pictures 2, 11, 12 and 3. Any other value shows nothing.
  /// </summary>
  private void LeftTargets(int value)
  {
    if (value == 1 && isPic2Show==false)
    {
        ShowPicture(2);
        isPic2Show = true;
    }
    if (value == 2 && isPic11Show == false)
    {
        ShowPicture(11);
        isPic11Show = true;
    }
    if (value == 3 && isPic12Show == false)
    {
        ShowPicture(12);
        isPic12Show = true;
    }
    if(value==4 && isPic3Show==false )
    {
      ShowPicture(3);
      isPic3Show = true;
    }
  }
  private void ExitInTube()
  {
    if(isPic4Show==false)
    {
      ShowPicture(4);
      isPic4Show = true;
    }
  }
  private void Bonus5x()
  {
      if(isPic5Show==false)
    {
      ShowPicture(5);
      isPic5Show = true;
    }
  }
  private void Multiball()
  {
      if(isPic6Show==false)
    {
      ShowPicture(6);
      isPic6Show =true;
    }
  }
  private void AddLive()
  {
      if(isPic7Show==false)
    {
      ShowPicture(7);
      isPic7Show=true;
    }
  }
  private void Clock()
  {
      if(isPic8Show==false)
    {
      ShowPicture(8);
      isPic8Show=true;
    }
  }
  private void RightTarget()
  {
      if(isPic9Show==false)
    {
      ShowPicture(9);
      isPic9Show=true;
    }
  }
  /// <summary>
  /// At zero lives, this shows picture 13 and clears flags 2 through 13 so the next game can show
  /// each picture again. The CrazyFish picture has no flag.
  /// </summary>
  private void GameOver(int lives)
  {
    if(lives==0 && isPic13Show==false)
    {
      ShowPicture(13);
      isPic13Show=false;
      isPic12Show=false;
      isPic11Show=false;
      isPic10Show=false;
      isPic9Show=false;
      isPic8Show=false;
      isPic7Show=false;
      isPic6Show=false;
      isPic5Show=false;
      isPic4Show=false;
      isPic3Show=false;
      isPic2Show=false;
    }
  }
  private void GoldRushGateOpen()
  {
      if(isPic10Show==false)
    {
      ShowPicture(10);
      isPic10Show=true;
    }
  }
  private void ShowPicture(int id)
  {
    // For 0.5 s after a picture closes, a repeat of the same id is dropped. A different id still
    // passes.
    if(block==true && idMemory== id)
    {
      Debug.LogWarning("BlockPicture");
      return;
    }
    // A new request during the slow-motion phase replaces the pending id and restarts the
    // countdown.
    pic=id;
    scale = true;
    Time.timeScale = 0.25f;
    scaleTime = 0.8f;
  }
  void Update()
  {
    if(scale==true)
    {
      // Starting from 0.8, steps of 0.0125 take about 57 frames to drop below 0.1, whatever the
      // frame rate.
      scaleTime-=0.0125f;
      if (scaleTime<0.1f)
      {
          picture[0].SetActive(true);
          currentPicture = picture[pic];
          currentPicture.SetActive(true);
          Time.timeScale = 0f;
          isShow = true;
          idMemory=pic;
          showed=true;
          scale = false;
      }
      if(scaleTime > 0.79f)
      {
        showed=false;
      }
    }
    if(isShow==true)
    {
      // With the default pictureTime of 2, steps of 0.03 keep the picture up for about 67 frames.
      t+=0.03f;
      if( t>pictureTime)
      {
        t=0;
        currentPicture.SetActive(false);
        picture[0].SetActive(false);
        Time.timeScale=1;
        isShow = false;
        block = true;
        // WaitForSeconds runs on scaled time, and the time scale is already back to 1 at this
        // point.
        StartCoroutine(Unblocker(0.5f));
      }
    }
  }
  private IEnumerator Unblocker(float time)
  {
    yield return new WaitForSeconds(time);
    block = false;
  }
}
