/*
 * Each trigger entry sends the configured open flag through GoldRushOpen to any subscriber.
 */
using UnityEngine;
using System;
public class GoldRushGateActivator : MonoBehaviour
{
  [SerializeField] private bool open=true;
  public event Action<bool>    GoldRushOpen;

  void OnTriggerEnter(Collider other)
  {
    if(GoldRushOpen!=null)
    {
      GoldRushOpen(open);
    }
  }
}
