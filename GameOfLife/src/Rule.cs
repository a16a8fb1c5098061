/*
 * Applies the Game of Life rule to one cell: three live neighbours make it alive, two keep its
 * state, and any other count kills it. Unlike Cell.update, it writes the result at once.
 */
namespace GameOfLife
{
	 using CellularAutomata;
	 
	 public class Rule
	 {
		 private IDataCell<bool> _Cell;
		 
		 public Rule(IDataCell<bool> cell)
		 {
			 _Cell = cell;
		 }
		 
		 public void update()
		 {
			 int An = 0;

			 for (int i = 0; i < _Cell.NeighBours.Count; i++)
			 {
				 if (((IDataCell<bool>) _Cell.NeighBours[i]).Data == true)
					 An++;
			 }
			 if (An == 3)
			 {
				 _Cell.Data = true;
			 }
			 else if (An != 2 && An != 3)
			 {
				 _Cell.Data = false;
			 }
			 else
			 {
				 // Two live neighbours: the cell keeps its state.
			 }

		 }
	 
	 }
}
