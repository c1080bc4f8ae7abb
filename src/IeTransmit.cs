/*
 * Relay contract implemented by Transmit: an istransmit flag plus a transmit trigger.
 */
using UnityEngine;

public interface IeTransmit {
    bool istransmit { set; get; }
    void transmit();
}
