/*
 * A serializable pair of a target GameObject and an enabled flag that defaults to true.
 */
using UnityEngine;

namespace TouchControlsKit
{
  [System.Serializable]
  public class Receiver
  {
    public GameObject receiver;
    public bool       enabled = true;
  }
}
