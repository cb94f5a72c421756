/*
 * Plays the gate's open clip whenever something enters this trigger, and its close clip when
 * gateExit raises ExitOnField. The on flag records whether the gate is open, so a ball loss closes
 * it only when it is open.
 */
using UnityEngine;

public class GateActivator : MonoBehaviour 
{
  [SerializeField] private Animation      targetAnim;
  [SerializeField] private AnimationClip  OpenClip;
  [SerializeField] private AnimationClip  CloseClip;
  [SerializeField]  private GateExit       gateExit;
  [SerializeField] private Dead           dead;
  private bool                            on;

  void Awake()
  {
    gateExit.ExitOnField += ExitOnField;
    dead.DeadBall        += DeadBall;
  }

  void OnDestroy()
  {
    gateExit.ExitOnField -= ExitOnField;
    dead.DeadBall        -= DeadBall;
  }

  void OnTriggerEnter(Collider other)
  {
    targetAnim.clip=OpenClip;
    targetAnim.Play();
    on=true;
    audio.PlayOneShot(audio.clip);
  }

  private void ExitOnField()
  {
    targetAnim.clip=CloseClip;
    targetAnim.Play();
    on=false;
    audio.PlayOneShot(audio.clip);
  }
  /// <summary>
  /// Any ball loss closes an open gate, whatever the remaining lives count.
  /// </summary>
  private void DeadBall(int lives)
  {
    if(on)
    {
      ExitOnField();
    }
  }
}
