using System.Collections.Generic;


using System.Drawing;

using CellularAutomata;
using Maths.Vectors;

namespace GameOfLife
{
	 /// <summary>
	 /// Class <c>Cell</c> represents an individual cell in the grid.
	 /// </summary>
	public class Cell : IDataCell<bool>, ICell, IDrawable
	{
		 private bool _data;
		 /// <summary>
		 /// Data represents the bolean of the object wether alive or not.
		 /// </summary>		
		 public bool Data
		 {
			  get { return _data; }
			  set { _data = value; }
		 }

		 private bool dataDuplicate;

		 // list of cells that represents the neighbours of this cell!
		 private List<ICell> _neighBours;
		 public List<ICell> NeighBours
		 {
			  get { return _neighBours; }
			  set { _neighBours = value; }
		 }
		 
		 private int _pass;
		 private Vector _position;

		 public Cell(Vector position)
		 {
			  _data = false;
			  dataDuplicate = false;
			  _neighBours = new List<ICell>();
			  _pass = 0;
			  _position = position;
		 }

		 public Cell() : this(new Vector())
		 {

		 }

		 public void update()
		 {	
				int An = 0;
				for( int i = 0; i < NeighBours.Count; i++ )
				{
					 if(((Cell)NeighBours[i]).Data == true)
						  An++;
				}

				// The first call only computes the next state into dataDuplicate, and the next
				// call applies it, so every cell can read its neighbours' current Data before any
				// cell changes.
				if ( _pass == 0 ) { // Prepare tick
					 dataDuplicate = Data;
					 
					 if ( An == 3 )  {
						  if ( dataDuplicate == false ) dataDuplicate = true;

					 } else if ( An != 2 && An != 3 ) {
						  dataDuplicate = false;
					 } 

					 _pass = 1;
						  
				} else { // Execute tick data is set to new values or not.
					 _data = dataDuplicate;
					 _pass = 0;
				}
		 }

		 /// <summary>
		 /// Each cell is drawn as a 20 by 20 square at its position, matching the 20-unit spacing
		 /// used in Automaton.
		 /// </summary>
		 public void draw(Graphics g)
		 {
			  if (_data == true) {
				   g.FillRectangle(Brushes.White, 
								  (float) _position.X, (float) _position.Y, 20, 20);	
			  } else {
				   g.FillRectangle(Brushes.Black, 
								   (float) _position.X, (float) _position.Y, 20, 20);
			  }	
		 }
	}
}
