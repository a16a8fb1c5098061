/*
 * Live-or-dead state used by TestCell and TestEnv's Game of Life.
 */
using System;

namespace Environment
{
    public enum State
    {
        Alive, Dead
    }
}
