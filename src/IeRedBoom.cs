/*
 * Same shape as IeBoom, but a separate type that callers check for on its own.
 */
using UnityEngine;

public interface IeRedBoom
{
    bool isboom { set; get; }
    void Boom();
}
