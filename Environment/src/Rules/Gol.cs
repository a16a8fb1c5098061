/*
 * Applies Conway's Game of Life rules to IConwayCell neighbours and states, as a Rule subclass.
 */
using Environment.CellTypes;
using System;

namespace Environment.Rules
{
    public class Gol : Rule
    {
        
        
        /// <summary>
        /// The live count is computed here but is not returned or passed to rule_result.
        /// </summary>
        public void check_neighbours(IConwayCell currentCell)
        {        
            int liveNeighbours = 0;
            foreach (IConwayCell neighbouringCell in currentCell.Neigbours)
            {
                if (neighbouringCell.State == ConwayState.Alive) liveNeighbours++;
            }
        }

        /// <summary>
        /// A live cell with 2 or 3 live neighbours stays alive, and any other count kills it. A
        /// dead cell with exactly 3 comes alive, so 3 turns Dead into Alive. The alive branch
        /// covers every integer, so the final return is reached only by dead cells that stay dead.
        /// </summary>
        public ConwayState rule_result(int liveNeighbours, ConwayState currentState)
        {
            if(currentState == ConwayState.Alive)
            {
                if(liveNeighbours <= 1)
                {
                    return ConwayState.Dead;
                }
                if(liveNeighbours >= 4)
                {
                    return ConwayState.Dead;
                }
                if(liveNeighbours == 3 || liveNeighbours == 2)
                {
                    return ConwayState.Alive;
                }
            }

            else
            {
                if(liveNeighbours == 3)
                {
                    return ConwayState.Alive;
                }
            }

            return currentState;
        }
    }
}
