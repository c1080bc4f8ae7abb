/*
 * Contract with one GridonWake method, taking no arguments and returning nothing.
 */
using UnityEngine;

public interface IEGridOnWake
{
    void GridonWake();
}
