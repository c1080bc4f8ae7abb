/*
 * Plain data pairing an item number with its GameObject; it has no behaviour.
 */
using UnityEngine;

public class Item
{
    public int Itemnumber;
    public GameObject item;
}
