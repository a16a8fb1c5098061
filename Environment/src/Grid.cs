/*
 * Builds a fixed-size grid of cells that wraps at its edges, so every cell has eight neighbours.
 * The constructor first fills a row-major jagged array and a flat list with the same cell objects.
 * It then links each cell to the cells at all eight surrounding offsets. Offsets that fall off one
 * edge continue on the opposite edge. Subclasses such as PhysicsEnv and TestEnv reach the cells
 * through Height, Width and the indexer, and rely on these prebuilt neighbour lists.
 */
using System;
using System.Collections.Generic;

namespace Environment
{
    /// <summary>
    /// The new() constraint lets the constructor create each cell itself, with its parameterless
    /// constructor.
    /// </summary>
    public class Grid<T> where T : ICell, new()
    {
        private int _width;
        private int _height;
        private T[][] _cells;
        private List<T> _linearCellList;
 

        public T[][] Cells
        {
            get { return _cells; }
            set { _cells = value; }
        }
        public int Width
        {
            get { return _width; }
            set { _width = value; }
        }
        public int Height
        {
            get { return _height; }
            set { _height = value; }
        }
        public List<T> LinearCellList
        {
            get { return _linearCellList; }
            set { _linearCellList = value; }
        }

        public Grid(int width, int height)
        {
            _width = width;
            _height = height;
            _linearCellList = new List<T>();

            // The outer index is the row (height) and the inner index is the column (width), so a
            // cell sits at _cells[row][column].
            _cells = new T[height][];
            for(int i = 0; i < height; i++)
            {
                _cells[i] = new T[width];
                for (int j = 0; j < width; j++)
                {                    
                    T cell = new T();
                    _cells[i][j] = cell;
                    _linearCellList.Add(cell);
                }
            }

            // Linking needs a second pass because a cell can only be linked once every other cell
            // in the grid exists. Each cell gets exactly eight entries: every offset except (0,0)
            // is added, either directly or through the wrap below.
            for(int i = 0; i < Height; i++)
            {
                for(int j = 0; j < Width; j++)
                {
                    for(int k = -1; k <= 1; k++)
                    {
                        for(int l = -1; l <= 1; l++)
                        {
                            int widthCenterCheck = (j + k);
                            int heightCenterCheck = (i + l);

                            if (heightCenterCheck >= 0 && heightCenterCheck < Height && widthCenterCheck >= 0 && widthCenterCheck < Width)
                            {
                                // Inside the grid, every offset is linked, diagonals included.
                                // Only the cell itself is skipped.
                                if (!(k == l && l == 0 && k == 0))
                                _cells[i][j].Add_Neighbour(_cells[(i + l)][(j + k)]);

                                continue;
                            }

                            // An offset that falls off the grid wraps to the opposite edge. In a
                            // grid 4 wide and 3 high, the cell at row 0, column 0 with both
                            // offsets -1 links to row 2, column 3. In grids under three cells wide
                            // or high, the same cell can be added more than once, or a cell can
                            // list itself.
                            int neighbourHeight = (i + l);
                            int neighbourWidth = (j + k);

                            if ((i + l) < 0)
                            {
                                neighbourHeight = _height - 1;
                            }
                            if ((j + k) < 0)
                            {
                                neighbourWidth = _width - 1;
                            }
                            if ((i + l) >= _height)
                            {
                                neighbourHeight = 0;
                            }
                            if (j + k >= _width)
                            {
                                neighbourWidth = 0;
                            }

                            _cells[i][j].Add_Neighbour(_cells[neighbourHeight][neighbourWidth]);
                        }
                    }
                }
            }            
        }

        /// <summary>
        /// The getter returns default(T) for indices off the grid instead of throwing; the setter
        /// does no such check.
        /// </summary>
        public T this[int i, int j]
        {
            get {

                if (i < 0 || j < 0 || j >= _width || i >= _height)
                {
                    return default(T);
                }
                return _cells[i][j]; 
            }
            set {
                _cells[i][j] = value;
            }
        }
    }
}
