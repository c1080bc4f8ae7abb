/*
 * Contract for objects that respond to a TileFlip call, with no arguments.
 */
using UnityEngine;

public interface IEFlip
{
    void TileFlip();
}
