/*
 * Checks through Automat's public members that adding or renaming a state never produces a
 * duplicate name. It also checks that transitions leaving one state count as duplicates only when
 * both symbol and target match.
 */
using System.Linq;
using Xunit;

namespace Automaton.Tests
{
    public class RuleTests
    {
        [Fact]
        public void StateNames_StayUnique()
        {
            Automat tempAutomat = new Automat("Z0");
            tempAutomat.NewState("Z1", false);
            // A second Z1 is refused, and the next assertion shows it does not overwrite the first
            // one's end-point flag.
            Assert.False(tempAutomat.NewState("Z1", true));
            Assert.False(tempAutomat.mStates["Z1"].mIsEndPoint);
            Assert.False(tempAutomat.UpdateState("Z1", "Z0", true));
            Assert.Equal(new[] { "Z0", "Z1" }, tempAutomat.mStates.Keys.ToArray());
            // Keeping the same name is no clash, so this call succeeds and only sets the end-point
            // flag.
            Assert.True(tempAutomat.UpdateState("Z1", "Z1", true));
            Assert.True(tempAutomat.mStates["Z1"].mIsEndPoint);
        }

        [Fact]
        public void Transitions_AreKeptApartBySymbolAndTarget()
        {
            Automat tempAutomat = new Automat("Z0");
            tempAutomat.NewState("Z1", false);
            tempAutomat.NewState("Z2", false);
            // An empty start-state name is rejected.
            Assert.False(tempAutomat.NewActivity("", "a", "Z1"));
            Assert.True(tempAutomat.NewActivity("Z0", "a", "Z1"));
            Assert.True(tempAutomat.NewActivity("Z0", "a", "Z2"));
            // Same symbol and same target as the line above, so this one is refused.
            Assert.False(tempAutomat.NewActivity("Z0", "a", "Z2"));

            // Turns the a-transition to Z2 into a b-transition while the a-transition to Z1 stays,
            // as the list below shows.
            Assert.True(tempAutomat.UpdateActivity("a", "Z0", "b", "Z2"));
            Assert.Equal(new[] { "a:Z1", "b:Z2" }, tempAutomat.mStates["Z0"].mActivities.Select(a => a.Key + ":" + a.EndState.mName).ToArray());
            Assert.False(tempAutomat.UpdateActivity("a", "Z0", "b", "Z2"));
        }
    }
}
