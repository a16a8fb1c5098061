/*
 * Runs Conway's Game of Life on a wrapping grid of TestCell. randomize seeds live cells. Each
 * update counts every cell's live neighbours in the current grid and writes the next states into a
 * fresh grid. That fresh grid's array then replaces the current one.
 */
using Environment.CellTypes;
using System;
using System.Collections.Generic;

namespace Environment
{
    /// <summary>
    /// Holds a live-or-dead state, starting Dead, and a neighbour list that Grid fills.
    /// </summary>
    public class TestCell : ICell
    {
        private State _state;
        private List<ICell> _neighbours;
        public TestCell()
        {
            _state = State.Dead;
            _neighbours = new List<ICell>();
        }
        public State State
        {
            get { return _state; }
            set { _state = value; }
        }
        public List<ICell> Neigbours
        {
            get { return _neighbours; }
            set { _neighbours = value; }
        }
        public void Set_Neighbours(List<ICell> cells)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        public void Add_Neighbour(ICell cell)
        {
            _neighbours.Add(cell);
        }
    }
    
    public class TestEnv : Grid<TestCell>
    {
        /// <summary>
        /// Each cell has a one-in-three chance of being set Alive. Cells that are already alive are
        /// never set back to Dead here.
        /// </summary>
        public void randomize()
        {
            Random random = new Random();

            for(int i = 0; i < Height;i++)
            {
                for(int j = 0; j < Width; j++)
                {
                    int state = random.Next(0, 3);

                    if(state == 0) this[i, j].State = State.Alive;                    
                }
            }
        }

        public TestEnv(int width, int height) : base(width, height)
        {

        }

        
        /// <summary>
        /// The next states go into a separate grid, so every cell's count sees only old states and
        /// never a neighbour already updated in this step.
        /// </summary>
        public void update()
        {
            // The new grid's constructor builds its own cells, all Dead, with neighbour links
            // among themselves.
            Grid<TestCell> updatedCells = new Grid<TestCell>(Width, Height);

            for (int i = 0; i < Height; i++)
            {
                for (int j = 0; j < Width; j++)
                {
                    TestCell cell = this[i, j];
                    int neighbourState = 0;

                    foreach(TestCell neighbour in cell.Neigbours)
                    {
                        if (neighbour.State == State.Alive) neighbourState++;
                    }

                    updatedCells[i, j].State = changeState(cell.State, neighbourState);
                }
            }

            // Only the array is replaced; after this, Cells and the indexer return the new grid's
            // cells and their neighbour lists.
            Cells = updatedCells.Cells;
        }

        /// <summary>
        /// Uses the same rules as Gol.rule_result: for example, Alive with 4 neighbours gives Dead,
        /// and Dead with 3 gives Alive.
        /// </summary>
        public State changeState(State currentState, int liveNeighbours)
        {
            if (currentState == State.Alive)
            {               
                if (liveNeighbours <= 1)
                {
                    return State.Dead;
                }
                if (liveNeighbours >= 4)
                {
                    return State.Dead;
                }
                if (liveNeighbours == 2 || liveNeighbours == 3)
                {
                    return State.Alive;
                }
            }

            else
            {
                if (liveNeighbours == 3)
                {
                    return State.Alive;
                }
            }

            return currentState;
        }
    }
}
