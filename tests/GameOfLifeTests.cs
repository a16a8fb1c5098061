using System.Drawing;
using Environment;
using Environment.CellTypes;
using Environment.Rules;
using GameOfLife;
using Xunit;

namespace Tests
{
    public class GameOfLifeTests
    {
        static readonly int[][] Blinker = { new[] { 5, 4 }, new[] { 5, 5 }, new[] { 5, 6 } };
        static readonly int[][] BlinkerTurned = { new[] { 4, 5 }, new[] { 5, 5 }, new[] { 6, 5 } };
        static readonly int[][] Block = { new[] { 1, 1 }, new[] { 1, 2 }, new[] { 2, 1 }, new[] { 2, 2 } };

        static bool[,] Pattern(params int[][][] shapes)
        {
            bool[,] alive = new bool[10, 10];
            foreach (int[][] shape in shapes)
                foreach (int[] cell in shape)
                    alive[cell[0], cell[1]] = true;
            return alive;
        }

        static bool[,] Step(TestEnv env, bool[,] alive)
        {
            for (int row = 0; row < 10; row++)
                for (int column = 0; column < 10; column++)
                    env[row, column].State = alive[row, column] ? State.Alive : State.Dead;
            env.update();
            bool[,] next = new bool[10, 10];
            for (int row = 0; row < 10; row++)
                for (int column = 0; column < 10; column++)
                    next[row, column] = env[row, column].State == State.Alive;
            return next;
        }

        static bool[,] Step(Automaton automaton, bool[,] alive)
        {
            for (int i = 0; i < 100; i++)
                automaton.Cells[i].Data = alive[i / 10, i % 10];
            automaton.Update();
            automaton.Update();
            bool[,] next = new bool[10, 10];
            for (int i = 0; i < 100; i++)
                next[i / 10, i % 10] = automaton.Cells[i].Data;
            return next;
        }

        [Fact]
        public void TestEnv_flips_a_blinker_and_keeps_a_block()
        {
            TestEnv env = new TestEnv(10, 10);
            Assert.Equal(Pattern(BlinkerTurned, Block), Step(env, Pattern(Blinker, Block)));
            Assert.Equal(Pattern(Blinker, Block), Step(env, Pattern(BlinkerTurned, Block)));
        }

        [Fact]
        public void Automaton_flips_a_blinker_and_keeps_a_block_in_two_updates()
        {
            Automaton automaton = new Automaton(10);
            Assert.Equal(Pattern(BlinkerTurned, Block), Step(automaton, Pattern(Blinker, Block)));
            Assert.Equal(Pattern(Blinker, Block), Step(automaton, Pattern(BlinkerTurned, Block)));
        }

        [Fact]
        public void Automaton_draws_live_cells_white_and_dead_cells_black()
        {
            Automaton automaton = new Automaton(3);
            automaton.Cells[4].Data = true;
            using (Bitmap bitmap = new Bitmap(60, 60))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                    automaton.draw(g);
                Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(30, 30).ToArgb());
                Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(10, 50).ToArgb());
            }
        }

        [Fact]
        public void Gol_and_Rule_agree_with_TestEnv()
        {
            TestEnv env = new TestEnv(1, 1);
            Gol gol = new Gol();
            Cell cell = new Cell();
            for (int i = 0; i < 8; i++)
                cell.NeighBours.Add(new Cell());
            for (int neighbours = 0; neighbours <= 8; neighbours++)
            {
                Assert.Equal(env.changeState(State.Alive, neighbours) == State.Alive, gol.rule_result(neighbours, ConwayState.Alive) == ConwayState.Alive);
                Assert.Equal(env.changeState(State.Dead, neighbours) == State.Alive, gol.rule_result(neighbours, ConwayState.Dead) == ConwayState.Alive);

                for (int i = 0; i < 8; i++)
                    ((Cell)cell.NeighBours[i]).Data = i < neighbours;
                foreach (State state in new[] { State.Alive, State.Dead })
                {
                    cell.Data = state == State.Alive;
                    new GameOfLife.Rule(cell).update();
                    Assert.Equal(env.changeState(state, neighbours) == State.Alive, cell.Data);
                }
            }
        }
    }
}
