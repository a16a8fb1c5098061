/*
 * Cells hold a neighbour list, which Grid fills one entry at a time through Add_Neighbour.
 */
using Environment.CellTypes;
using System;
using System.Collections.Generic;

namespace Environment
{
    public interface ICell
    {
        List<ICell> Neigbours { get; set;  }

        void Set_Neighbours(List<ICell> cells);

        void Add_Neighbour(ICell cell);
    }
}
