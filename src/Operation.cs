/*
 * Operators, each valued at the character code of its regular-expression symbol.
 */
namespace Automaton
{
    internal enum Operation
    {
        Alternation = 124,
        Kleene = 42,
        Open = 40,
        Close = 41,
    }
}
