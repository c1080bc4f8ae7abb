/*
 * Returns a list of nearby GameObjects; Transmit triggers each one it gets.
 */
using System.Collections.Generic;
using UnityEngine;

public interface IeGetAroundObject {
  List<GameObject> GetAroundObject();
}
