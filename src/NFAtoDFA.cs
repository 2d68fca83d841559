/*
 * Turns an automaton with epsilon moves and nondeterministic labels into a deterministic one by
 * subset construction. Each instance holds one set of old states, already closed under epsilon
 * moves, and that set's name, which is its sorted member names joined by commas. Optimize makes
 * the new State and registers it in the shared dictionary. Then, for every symbol, it collects the
 * targets, closes them with GenEpsilonHuelle, names them with GenName, and either links to the
 * state of that name or recurses to build it. A set with no members gets no transition, so the
 * result can be partial.
 */
using System;
using System.Collections.Generic;

namespace Automaton
{
    class NFAtoDFA
    {
        public String mName;
        public List<State> mEpsilonHuelle = new List<State>();

        public NFAtoDFA(List<State> aEpsilonHuelle, String aName)
        {
            mName = aName;
            mEpsilonHuelle = aEpsilonHuelle;
        }

        public State Optimize(Dictionary<String, State> aStatesDFA, List<String> aLanguage)
        {
            bool isEnd = false;
            foreach (State tempState in mEpsilonHuelle)
            {
                if (tempState.mIsEndPoint)
                {
                    isEnd = true;
                }
            }
            // The set counts as an end state when any member is one.
            State newState = new State(mName, isEnd);            

            // Registered before its transitions are built, so a symbol leading back to this set,
            // directly or through a cycle, finds it by name instead of recursing again.
            aStatesDFA.Add(newState.mName, newState);
            foreach(String tempActivity in aLanguage)
            {
                List<State> endStateList = new List<State>();

                #region Create next state
                foreach (State tempState in mEpsilonHuelle)
                {
                    foreach (Activity tempAct in tempState.mActivities)
                    {
                        if (tempAct.Key == tempActivity)
                        {
                            endStateList.Add(tempAct.EndState);
                        }
                    }
                }
                #endregion

                #region Create EpsilonHuelle
                List<State> endEpsilonhuelle = new List<State>();
                SortedList<String, String> names = new SortedList<string, string>();
                GenEpsilonHuelle(endStateList, ref endEpsilonhuelle, ref names);
                String name = GenName(names);

                State chosenState = null;

                #endregion

                // An empty target set yields the name "", and no transition is added for that
                // symbol.
                if (name != "")
                {
                    if (aStatesDFA.ContainsKey(name))
                    {
                        newState.mActivities.Add(new Activity(tempActivity, aStatesDFA[name]));
                    }
                    else
                    {
                        NFAtoDFA tempNFAtoDFA = new NFAtoDFA(endEpsilonhuelle, name);
                        chosenState = tempNFAtoDFA.Optimize(aStatesDFA, aLanguage);
                        if (chosenState != null)
                        {
                            newState.mActivities.Add(new Activity(tempActivity, chosenState));
                        }
                    }
                }                
            }
            return newState;
        }

        #region statische Methoden

        public static void GenEpsilonHuelle(List<State> aStartStates, ref List<State> aEpsilonHuelle, ref SortedList<String, String> aNameList)
        {
            #region Startstates -> Epsilonhuelle
            // On the first call the closure is empty, so the seeds are added with their names. On
            // recursive calls every seed was already added below, so the closure is at least as
            // large and this step is skipped.
            if (aStartStates.Count > aEpsilonHuelle.Count)
            {
                foreach (State tempState in aStartStates)
                {
                    aEpsilonHuelle.Add(tempState);
                    if (!aNameList.ContainsKey(tempState.mName))
                    {
                        aNameList.Add(tempState.mName, tempState.mName);
                    }
                }
            }
            #endregion

            #region statenameliste generieren
            List<State> newStartStates = new List<State>();
            foreach (State tempState in aStartStates)
            {
                foreach (Activity tempActivity in tempState.mActivities)
                {
                    // Only epsilon moves (empty Key) are followed, and states already in the
                    // closure are not added again, so epsilon cycles end.
                    if (tempActivity.Key == "" && !aEpsilonHuelle.Contains(tempActivity.EndState))
                    {
                        aEpsilonHuelle.Add(tempActivity.EndState);
                        if (!aNameList.ContainsKey(tempActivity.EndState.mName))
                        {
                            aNameList.Add(tempActivity.EndState.mName, tempActivity.EndState.mName);
                        }
                        newStartStates.Add(tempActivity.EndState);
                    }
                }
            }
            #endregion

            #region wieder einhängen
            if (newStartStates.Count != 0)
            {
                GenEpsilonHuelle(newStartStates, ref aEpsilonHuelle, ref aNameList);
            }
            #endregion
        }

        /// <summary>
        /// Keys come in sorted order, so the same set always gets the same name whatever order its
        /// states were found in: q2 and q0 give "q0,q2". An empty list gives "".
        /// </summary>
        public static String GenName(SortedList<String, String> aNameList)
        {
            String name = "";
            foreach (String tempKey in aNameList.Keys)
            {
                name = name + tempKey + ","; 
            }

            if (name.Length > 0)
            {
                return name.Substring(0, name.Length - 1);
            }
            return "";
        }

        #endregion
    }
}
