using System.Collections.Generic;

namespace CellularAutomata
{
	 /// <summary>
	 /// These four interfaces declare no members.
	 /// </summary>
	 public interface IAutomaton { }

	 public interface IDrawable { }

	 public interface IRule { }

	 public interface IStructure { }

	 public interface ICell
	 {
		  List<ICell> NeighBours { get; set; }
	 }

	 public interface IDataCell<T> : ICell
	 {
		  T Data { get; set; }
	 }
}
