using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Environment;
using TestForms;
using Xunit;

namespace Tests
{
    public class HeatGridTests
    {
        class ClickedTester3 : Tester3
        {
            public PhysicsEnv Grid
            {
                get { return (PhysicsEnv)typeof(Tester3).GetField("_environment", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this); }
            }

            public void start()
            {
                OnLoad(System.EventArgs.Empty);
                typeof(Tester3).GetMethod("button1_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, new object[] { null, null });
            }

            // Cell [row, column] is drawn one cell (6 pixels) right of and below the origin.
            public void click(MouseButtons button, int row, int column)
            {
                OnMouseDown(new MouseEventArgs(button, 1, (column + 1) * 6 + 3, (row + 1) * 6 + 3, 0));
            }
        }

        [Fact]
        public void The_emitter_keeps_its_heat_and_warms_its_neighbours()
        {
            using (ClickedTester3 form = new ClickedTester3())
            {
                PhysicsEnv grid = form.Grid;
                for (int tick = 0; tick < 5; tick++)
                    grid.update();

                Assert.Equal(99, grid[10, 10].Material.Heat);
                Assert.True(grid[10, 11].Material.Heat > grid[30, 30].Material.Heat + 10);
            }
        }

        [Fact]
        public void A_clicked_cell_keeps_what_the_click_gave_and_spreads_it()
        {
            using (ClickedTester3 form = new ClickedTester3())
            {
                PhysicsEnv grid = form.Grid;
                form.click(MouseButtons.Left, 40, 40);
                form.click(MouseButtons.Right, 50, 20);
                Assert.Equal(45, grid[40, 40].Material.Heat);
                Assert.Equal(-55, grid[50, 20].Material.Heat);

                grid.update();
                grid.update();

                Assert.True(grid[40, 40].Material.Heat > grid[30, 30].Material.Heat + 5);
                Assert.True(grid[40, 41].Material.Heat > grid[30, 30].Material.Heat + 5);

                grid.update();
                Assert.True(grid[50, 20].Material.Heat > -55);
                Assert.True(grid[50, 21].Material.Heat < -5);
            }
        }

        [Fact]
        public void A_clicked_emitter_keeps_its_heat()
        {
            using (ClickedTester3 form = new ClickedTester3())
            {
                typeof(Tester3).GetField("_setAsHeatEmiter", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, true);
                form.click(MouseButtons.Left, 40, 40);
                form.Grid.update();
                form.Grid.update();
                Assert.Equal(45, form.Grid[40, 40].Material.Heat);
            }
        }

        [Fact]
        public void The_running_grid_is_updated_on_the_form_s_thread()
        {
            using (ClickedTester3 form = new ClickedTester3())
            {
                System.IntPtr handle = form.Handle;
                form.start();
                // The physics timer fires every 200 ms, but its ticks wait for this thread.
                Thread.Sleep(1000);
                Assert.Equal(-5, form.Grid[10, 11].Material.Heat);

                for (int i = 0; i < 100; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                Assert.True(form.Grid[10, 11].Material.Heat > -5);
            }
        }

        [Fact]
        public void Randomize_gives_cells_heats_within_the_material_range()
        {
            PhysicsEnv grid = new PhysicsEnv(64, 64);
            grid.randomize();

            int changed = 0;
            foreach (var cell in grid.LinearCellList)
            {
                Assert.InRange(cell.Material.Heat, -100, 100);
                if (cell.Material.Heat != -5) changed++;
            }
            Assert.InRange(changed, 64 * 64 / 6, 64 * 64 / 2);
        }
    }
}
