/*
 * Declares a boom-button action and paired range-animation show and clear calls.
 */
using UnityEngine;

public interface IEBoomButton {
    void BoomButton();
}
public interface IEBoomRangeAnim
{
    void BoomRangeAnim();
    void CleanRangeAnim();
}
