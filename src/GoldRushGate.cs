/*
 * Opens and closes this object's gate animation from GoldRushOpen signals sent by four sources:
 * three GoldRushGateActivator triggers and one Arrow. A true signal opens a closed gate and raises
 * GoldRushGateOpen, which PictureController listens to; a false signal closes an open gate.
 * Because of isOpen, a repeated signal in the same direction does nothing, so each clip plays once
 * per change.
 */
using UnityEngine;
using System;

public class GoldRushGate : MonoBehaviour
{
  [SerializeField] private Dead                 dead;
  [SerializeField] private GoldRushGateActivator goldRushGateActivator1;
  [SerializeField] private GoldRushGateActivator goldRushGateActivator2;
  [SerializeField] private Arrow                 goldRushGateActivator3;
  [SerializeField] private GoldRushGateActivator goldRushGateActivator4;
  [SerializeField] private AnimationClip        openClip;
  [SerializeField] private AnimationClip        closeClip;
  private bool                                  isOpen;

  public event Action GoldRushGateOpen;


  void Awake()
  {
    dead.DeadBall += BallDead;
    goldRushGateActivator1.GoldRushOpen += GoldRushOpen;
    goldRushGateActivator2.GoldRushOpen += GoldRushOpen;
    goldRushGateActivator3.GoldRushOpen += GoldRushOpen;
    goldRushGateActivator4.GoldRushOpen += GoldRushOpen;
  }

  void OnDestroy()
  {
   dead.DeadBall -= BallDead;
   goldRushGateActivator1.GoldRushOpen -= GoldRushOpen; 
   goldRushGateActivator2.GoldRushOpen -= GoldRushOpen;
   goldRushGateActivator3.GoldRushOpen -= GoldRushOpen; 
   goldRushGateActivator4.GoldRushOpen -= GoldRushOpen;
  }

  private void GoldRushOpen(bool value)
  {
    if(value && isOpen==false)
    {
      animation.clip= openClip;
      isOpen = true;
      animation.Play();
      if(GoldRushGateOpen!=null)
      {
        GoldRushGateOpen();
      }
    }
    if(value==false && isOpen==true)
    {
      animation.clip= closeClip;
      isOpen = false;
      animation.Play();
    }
  }
  private void BallDead(int lives)
  {
    // Only zero lives closes the gate, so losing a ball with lives left keeps it open.
    if(lives==0 &&  isOpen==true)
    {
      animation.clip= closeClip;
      isOpen = false;
      animation.Play();
    }
  }
}
