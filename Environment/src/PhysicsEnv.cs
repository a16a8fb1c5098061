/*
 * Runs heat diffusion over a wrapping grid of PhysicsCell. Each step works in two phases:
 * PhysicsCell.update adds each flow into NewHeat, then Heat is set from NewHeat.
 */
using Environment.CellTypes;
using System;

namespace Environment
{
    public class PhysicsEnv : Grid<PhysicsCell>
    {
        /// <summary>
        /// Each cell has a one-in-three chance of a random heat from -100 to 100. Other cells keep
        /// their heat.
        /// </summary>
        public void randomize()
        {
            Random random = new Random();

            for (int i = 0; i < Height; i++)
            {
                for (int j = 0; j < Width; j++)
                {
                    int state = random.Next(0, 3);

                    if (state == 0)
                    {
                        this[i, j].Material.Heat = random.Next(-100, 101);
                    }
                }
            }
        }

        public PhysicsEnv(int width, int height) : base(width, height)
        {

        }


        /// <summary>
        /// Every cell runs its update before any Heat changes, so all flows are worked out from the
        /// same old heats. Because each cell visits all its neighbours, each pair of cells
        /// exchanges heat once from each side.
        /// </summary>
        public void update()
        {
            for (int i = 0; i < Height; i++)
            {
                for (int j = 0; j < Width; j++)
                {
                    PhysicsCell cell = this[i, j];
                    cell.update();
                }
            }

            // The commit pass copies NewHeat into Heat, and that setter also resets NewHeat, so
            // the next step starts from matching values.
            for (int i = 0; i < Height; i++)
            {
                for (int j = 0; j < Width; j++)
                {
                    PhysicsCell cell = this[i, j];
                    cell.Material.Heat = cell.Material.NewHeat;
                }
            }
        }
    }
}
