/*
 * Abstract base for rule classes, such as Gol; it declares no members.
 */
using Environment.CellTypes;
using System;

namespace Environment.Rules
{
    public abstract class Rule
    {


        protected Rule()
        {

        }
    }
}
