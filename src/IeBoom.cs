/*
 * Bomb contract: a settable isboom flag plus a Boom trigger that Transmit and itemColliderevent
 * call.
 */
using UnityEngine;

public interface IeBoom
{
    bool isboom { set; get; }
    void Boom();

}
