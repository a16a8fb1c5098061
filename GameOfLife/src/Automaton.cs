/*
 * Builds a square grid of cells, links each cell to its neighbours, and updates and draws the grid
 * by calling every cell in turn. Each Update call runs one pass per cell. Cell.update stores the
 * next state on one call and applies it on the next, so one generation takes two Update calls.
 */
using System.Collections.Generic;

using System.Drawing;

using CellularAutomata;
using Maths.Vectors;

namespace GameOfLife
{
    /// <summary>
    /// Class <c>Automaton</c> represents the cellular automaton.
    /// </summary>
    public class Automaton : IAutomaton, IDrawable
    {
        private List<Cell> _cells;
        public List<Cell> Cells
        {
            get { return _cells; }
            set { _cells = value; }
        }

        public Automaton()
        {
            _cells = new List<Cell>();
        }

        public Automaton(int size) {
            _cells = new List<Cell>();

            for ( int y = 0; y < size; y++ ) {
                for ( int x = 0; x < size; x++ ) {
                    // Cells are stored row by row at index y * size + x, and the 20-unit spacing
                    // matches the 20 by 20 squares that Cell.draw fills.
                    _cells.Add( new Cell( new Vector( x * 20 , y * 20, 0.0f)));
                }
            }

            // Each cell is linked to the (up to eight) cells around it in the grid; the edges do
            // not wrap.
            for ( int i = 0; i < (size * size); i++ ) 
            {
                // For size 3 and i = 4 (row 1, column 1), this visits rows and columns 0 to 2,
                // giving 8 neighbours; i = 0 gets only 3.
                for ( int y = i / size - 1; y <= i / size + 1; y++ ) {
                    for ( int x = i % size - 1; x <= i % size + 1; x++ ) {
                        if ( y >= 0 && y < size && x >= 0 && x < size && y * size + x != i )
                            _cells[i].NeighBours.Add( _cells[y * size + x] );
                    }
                }
            }
        }


        public IRule Rule
        {
            get;
            set;
        }
        public IStructure CellStructure
        {
            get;
            set;
        }

            public void Update()
            {
                for (int i = 0; i < _cells.Count; i++)
                {
                    _cells[i].update();
                }
            }


            /// <summary>
            /// The elapsed time is ignored; each call is still a single pass.
            /// </summary>
            public void Update( double time )
            {
                Update();
            }
            

            public void draw(Graphics g)
            {
                for (int i = 0; i < _cells.Count; i++)
                {
                    _cells[i].draw(g);
                }
            }

            
        
    }

}
