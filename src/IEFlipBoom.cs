/*
 * Contract exposing a settable isFlip flag and a parameterless File method.
 */
using UnityEngine;

public interface IEFlipBoom
{
    bool isFlip { set; get; }
    void File();
}
