/*
 * Defines the live-or-dead state of Conway cells and an ICell variant carrying it.
 */
using Environment.Rules;
using System;

namespace Environment.CellTypes
{
    public enum ConwayState
    {
        Alive, Dead
    }

    public interface IConwayCell : ICell
    {
        ConwayState State { get; set;  }
    }
}
