/*
 * Contract with only Boom, which collisions and relays call when hit.
 */
using UnityEngine;

public interface IeFlyBoom {
    void Boom();
}
