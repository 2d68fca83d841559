/*
 * A transition from its owning State to EndState; an empty label marks an epsilon move.
 */
using System;

namespace Automaton
{
    class Activity
    {
        private const char EPSILON = 'ɛ';

        private String mName = "";
        public String Name
        {
            get
            {
                if (mName != "")
                {
                    return mName;
                }
                else
                {
                    return EPSILON.ToString();
                }
            }
        }
        /// <summary>
        /// Raw label, empty for epsilon; used for matching, duplicate checks and saving, while Name
        /// is only for display.
        /// </summary>
        public String Key
        {
            get { return mName; }
        }
        public State EndState;

        public Activity(String aName, State aEndState)
        {
            mName = aName;
            EndState = aEndState;
        }
    }
}
