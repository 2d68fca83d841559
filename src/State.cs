/*
 * A node of the automaton: its name, end flag and outgoing Activities, the midpoint assigned by
 * layout, where (0, 0) means not placed yet, and a flag set when layout has visited it.
 */
using System;
using System.Collections.Generic;

namespace Automaton
{
    class State
    {
        #region Felder und Attribute
        public int mMidPointX = 0;
        public int mMidPointY = 0;
        public List<Activity> mActivities = new List<Activity>();

        public String mName;
        public bool mIsEndPoint = false;
        public bool mMidPointsGenerated = false;

        public State(String aName)
        {
            mName = aName;
        }
        public State(String aName, Boolean aIsEndPoint)
        {
            mName = aName;
            mIsEndPoint = aIsEndPoint;
        }
        public State(int aMidPointX, int aMidPointY, String aName)
        {
            mMidPointX = aMidPointX;
            mMidPointY = aMidPointY;
            mName = aName;
        }
        public State(int aMidPointX, int aMidPointY, String aName, Boolean aIsEndPoint)
        {
            mMidPointX = aMidPointX;
            mMidPointY = aMidPointY;
            mName = aName;
            mIsEndPoint = aIsEndPoint;
        }
        #endregion

        #region Methoden

        /// <summary>
        /// Matches the raw Key, so an empty name finds epsilon moves, and compares the end state by
        /// reference, not by name.
        /// </summary>
        public Activity GetActivity(String aName, State aEndState)
        {
            foreach (Activity tempActivity in mActivities)
            {
                if (tempActivity.Key == aName && tempActivity.EndState == aEndState)
                {
                    return tempActivity;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns n minus the integer quotient of the pair count by n, plus one. Here n is the
        /// number of activities, and the pair count adds up, for each activity, how many activities
        /// share its end state. Targets A, A, B give pairs 4 + 1 = 5, 5 / 3 = 1, result 3; three
        /// moves to A give 9 / 3 = 3, result 1; no activities give 0.
        /// </summary>
        public int GetEndStateCount()
        {
            if (mActivities.Count == 0)
            {
                return 0;
            }

            int count = 0;
            foreach (Activity tempAct1 in mActivities)
            {
                foreach (Activity tempAct2 in mActivities)
                {
                    if (tempAct1.EndState == tempAct2.EndState)
                    {
                        count++;
                    }
                }                
            }

            return mActivities.Count - (count / mActivities.Count) + 1;
        }

        #endregion
    }
}
