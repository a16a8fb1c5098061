/*
 * Declares an empty internal class with only a parameterless constructor.
 */
namespace GameOfLife 
{
	 class Structure
	 {
		 public Structure(){
		 }
	 
	 }
}
