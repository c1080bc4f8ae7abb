/*
 * Interfaces through which bombs and relays trigger each other via GetComponent; isboom and
 * istransmit expose the implementing component's already-fired flag.
 */
using UnityEngine;

namespace IE
{
    public interface IeTransmit
    {
        bool istransmit { get; set; }
        void transmit();
    }

    public interface IeBoom
    {
        bool isboom { get; set; }
        void Boom();
    }

    public interface IEGridOnWake
    {
        void GridonWake();
    }


    public interface IeChange
    {
        void Change(Vector3Int vector3Int);
    }


    public interface IETarget
    {

        bool IsAllOnTarget();
    }
}
