/*
 * Raises ExitOnField whenever any collider enters this trigger, whatever the collider is.
 */
using System;
using UnityEngine;

public class GateExit : MonoBehaviour
{
    public event Action ExitOnField;

    void OnTriggerEnter(Collider other)
    {
        if (ExitOnField != null)
        {
            ExitOnField();
        }
    }
}
