/*
 * Keeps an automaton as states in a dictionary keyed by name, one of which is the start state, and
 * lets callers add, rename, retype and delete states and labelled transitions; each edit returns
 * false and changes nothing when names are missing or would clash. After every successful edit the
 * layout is recomputed: midpoints are assigned column by column, walking depth-first from the
 * start state, and mMaxX/mMaxY record the farthest midpoint for MaxWidth/MaxHeight. Paint draws
 * from those midpoints, the XML methods convert to and from name-based AutomatonXML arrays, and
 * Optimize swaps in a deterministic version built by NFAtoDFA.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Automaton
{
    class Automat
    {
        /// <summary>
        /// Inset in pixels of the second ring drawn inside end states, taken from each side.
        /// </summary>
        private const int ABST = 3;
        private const int ABST_RADIUS = 3;

        /// <summary>
        /// Ring highlighted by Paint. ReadXML and Optimize clear it, since both replace every State
        /// object with new ones.
        /// </summary>
        private State mSelectedState = null;
        public State SelectedState
        {
            get { return mSelectedState; }
            set { mSelectedState = value; }
        }

        private State mStartState = null;
        public State StartState
        {
            get { return mStartState; }
        }
        /// <summary>
        /// Keys must equal each State's mName; UpdateState re-keys on rename, and the edit methods
        /// look states up here by name.
        /// </summary>
        public Dictionary<String, State> mStates = new Dictionary<string, State>();

        /// <summary>
        /// Circle radius. Together with ABST_ZUSTAENDE, the gap between neighbouring midpoints, and
        /// ABST_ZUSTAENDERAND, the outer margin, it drives both layout and drawing.
        /// </summary>
        public int RADIUS = 40;
        private int ABST_ZUSTAENDE = 120;
        private int ABST_ZUSTAENDERAND = 60;
        /// <summary>
        /// Largest midpoint coordinates from the last layout; each layout pass resets them to the
        /// start midpoint before growing them.
        /// </summary>
        private int mMaxX = 0;
        private int mMaxY = 0;
        /// <summary>
        /// Size a drawing surface needs, for example mMaxX 340 plus margin 60 gives 400.
        /// </summary>
        public int MaxWidth
        {
            get { return mMaxX + ABST_ZUSTAENDERAND; }
        }
        public int MaxHeight
        {
            get { return mMaxY + ABST_ZUSTAENDERAND; }
        }

        /// <summary>
        /// Starts with a single non-end state, which becomes the start state and is laid out at
        /// once.
        /// </summary>
        public Automat(String aName)
        {
            mStartState = new State(aName);
            mStates.Add(mStartState.mName, mStartState);

            GenerateMidPoints();
        }

        /// <summary>
        /// The settings are stored before the first layout, because GenerateMidPoints reads RADIUS
        /// and both spacings.
        /// </summary>
        public Automat(String aName, int aMargin, int aSpace, int aRadius)
        {
            mStartState = new State(aName);
            mStates.Add(mStartState.mName, mStartState);
            RADIUS = aRadius;
            ABST_ZUSTAENDE = aSpace;
            ABST_ZUSTAENDERAND = aMargin;

            GenerateMidPoints();
        }

        /// <summary>
        /// A duplicate name returns false and leaves the automaton untouched. A new state has no
        /// incoming transitions yet, so layout places it below the reachable states.
        /// </summary>
        public bool NewState(String aStateName, bool aIsEndState)
        {
            if (!mStates.ContainsKey(aStateName))
            {
                mStates.Add(aStateName, new State(aStateName, aIsEndState));
                GenerateMidPoints();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Both states must exist. Only the same label to the same end state counts as a duplicate,
        /// so one label may lead to several states, and an empty label is an epsilon move.
        /// </summary>
        public bool NewActivity(String aStartStateName, String aActivity, String aEndStateName)
        {
            if (mStates.ContainsKey(aStartStateName) && mStates.ContainsKey(aEndStateName))
            {
                Activity tempActivity = mStates[aStartStateName].GetActivity(aActivity, mStates[aEndStateName]);
                if (tempActivity != null)
                {
                    return false;
                }

                mStates[aStartStateName].mActivities.Add(new Activity(aActivity, mStates[aEndStateName]));
                GenerateMidPoints();
                return true;
            }

            return false;
        }

        /// <summary>
        /// A dictionary key cannot change, so the State is removed, renamed and re-added. The same
        /// object is kept, so Activities pointing at it follow the rename untouched. Passing the
        /// old name again only changes the end flag; a missing old name or a new name already in
        /// use returns false.
        /// </summary>
        public bool UpdateState(String aOldStateName, String aStateName, bool aIsEndState)
        {
            if (mStates.ContainsKey(aOldStateName) && (aStateName == aOldStateName || !mStates.ContainsKey(aStateName)))
            {
                State tempState = mStates[aOldStateName];
                mStates.Remove(aOldStateName);
                tempState.mName = aStateName;
                tempState.mIsEndPoint = aIsEndState;
                mStates.Add(aStateName, tempState);

                GenerateMidPoints();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Incoming transitions from every state are removed first so no Activity keeps referring
        /// to a state that is gone. The start state is not deleted, because the automaton has no
        /// other start.
        /// </summary>
        public bool DeleteState(String aStateName)
        {
            if (mStates.ContainsKey(aStateName) && mStates[aStateName] != mStartState)
            {
                foreach (State tempStates in mStates.Values)
                {
                    // Matches are gathered first and removed afterwards, because removing from
                    // mActivities while enumerating it would throw InvalidOperationException.
                    List<Activity> removeActivities = new List<Activity>();
                    foreach (Activity tempActivity in tempStates.mActivities)
                    {
                        if (tempActivity.EndState.mName == aStateName)
                        {
                            removeActivities.Add(tempActivity);
                        }
                    }

                    foreach (Activity tempActivity in removeActivities)
                    {
                        tempStates.mActivities.Remove(tempActivity);
                    }
                }
                mStates.Remove(aStateName);
                GenerateMidPoints();
                return true;
            }
            return false;
        }

        /// <summary>
        /// The old transition is found by label and end state. The new label must not already lead
        /// to that same end state, so passing the unchanged label returns false. The replacement is
        /// appended at the end of the list, which can change layout order and the order of merged
        /// labels in Paint.
        /// </summary>
        public bool UpdateActivity(String aOldActName, String aStartStateName, String aActivity, String aEndStateName)
        {
            if (mStates.ContainsKey(aStartStateName) && mStates.ContainsKey(aEndStateName))
            {
                Activity tempOldActivity = mStates[aStartStateName].GetActivity(aOldActName, mStates[aEndStateName]);
                if (tempOldActivity != null)
                {
                    Activity tempNewActivity = mStates[aStartStateName].GetActivity(aActivity, mStates[aEndStateName]);
                    if (tempNewActivity != null)
                    {
                        return false;
                    }

                    mStates[aStartStateName].mActivities.Remove(tempOldActivity);
                    mStates[aStartStateName].mActivities.Add(new Activity(aActivity, mStates[aEndStateName]));

                    GenerateMidPoints();

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Only stores the values; midpoints keep their old spacing until GenerateMidPoints runs
        /// again, while Paint uses the new RADIUS at once.
        /// </summary>
        public void ChangeSettings(int aMargin, int aSpace, int aRadius)
        {
            RADIUS = aRadius;
            ABST_ZUSTAENDE = aSpace;
            ABST_ZUSTAENDERAND = aMargin;
        }

        /// <summary>
        /// Draws in layers: transitions first, then the selection halo, the state circles with
        /// names, and last the start state's black circle and entry arrow, so circles and names sit
        /// on top of the lines.
        /// </summary>
        public void Paint(Graphics aGraphic)
        {
            foreach (State tempState in mStates.Values)
            {
                // Labels of all transitions from this state to the same end state are merged, so a
                // and b to q1 give "a|b" on one line; epsilon shows as ɛ through Activity.Name.
                Dictionary<State, String> names = new Dictionary<State, string>();
                foreach (Activity tempActivity in tempState.mActivities)
                {
                    if (!names.ContainsKey(tempActivity.EndState))
                    {
                        names.Add(tempActivity.EndState, tempActivity.Name);
                    }
                    else
                    {
                        names[tempActivity.EndState] += "|" + tempActivity.Name;
                    }
                }
                foreach (KeyValuePair<State, String> tempEntry in names)
                {
                    // A transition back to its own state has no direction for a line, so it is
                    // drawn as a loop arc.
                    if (tempEntry.Key == tempState)
                    {
                        DrawCircle(aGraphic, tempState, tempEntry.Value);
                    }
                    else
                    {
                        DrawActivity(aGraphic, tempState, tempEntry.Key, tempEntry.Value);  
                    }                  
                }
            }

            Font tempFont = new Font("Arial", 12, FontStyle.Bold);
            Pen tempPen = new Pen(Color.FromArgb(100, Color.Blue), 5);
            tempPen.Alignment = System.Drawing.Drawing2D.PenAlignment.Center;

            #region markierung des ausgewählten Punktes
            // The halo is a wider, lighter ring over the state's outline, sized from the same
            // RADIUS.
            if (mSelectedState != null)
            {
                using (Pen tempSelectedPen = new Pen(Color.FromArgb(130, Color.LightBlue), 7))
                {
                    aGraphic.DrawEllipse(tempSelectedPen, (float)mSelectedState.mMidPointX - RADIUS, (float)mSelectedState.mMidPointY - RADIUS, RADIUS * 2, RADIUS * 2);
                }
            }
            #endregion

            #region setzen der punkte
            tempPen.Color = Color.FromArgb(150, Color.Blue);
            tempPen.Width = 2;
            foreach (State tempState in mStates.Values)
            {
                // The start state is skipped here and drawn in black after all others.
                if (tempState != mStartState)
                {
                    aGraphic.DrawEllipse(tempPen, (float)tempState.mMidPointX - RADIUS, (float)tempState.mMidPointY - RADIUS, RADIUS * 2, RADIUS * 2);
                }

                if (tempState.mIsEndPoint)
                {
                    // End states get a second ring ABST pixels in from each side; with RADIUS 40
                    // its diameter is 74.
                    aGraphic.DrawEllipse(tempPen, (float)tempState.mMidPointX - RADIUS + ABST, (float)tempState.mMidPointY - RADIUS + ABST, RADIUS * 2 - 2 * ABST, RADIUS * 2 - 2 * ABST);
                }

                // The name is centred on the midpoint by shifting it back by half its measured
                // width and height.
                float hoehe = aGraphic.MeasureString(tempState.mName, tempFont).Height;
                float breite = aGraphic.MeasureString(tempState.mName, tempFont).Width;
                aGraphic.DrawString(tempState.mName, tempFont, Brushes.Blue, new PointF((float)tempState.mMidPointX - breite / 2, (float)tempState.mMidPointY - hoehe / 2));
            }
            tempPen.Color = Color.FromArgb(150, Color.Black);
            aGraphic.DrawEllipse(tempPen, (float)mStartState.mMidPointX - RADIUS, (float)mStartState.mMidPointY - RADIUS, RADIUS * 2, RADIUS * 2);
            tempPen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            System.Drawing.Drawing2D.AdjustableArrowCap tempArrowEndCap = new System.Drawing.Drawing2D.AdjustableArrowCap(4, 4, true);
            tempPen.CustomEndCap = tempArrowEndCap;
            tempPen.Alignment = System.Drawing.Drawing2D.PenAlignment.Inset;
            PointF startpunkt = new PointF((float)mStartState.mMidPointX, (float)mStartState.mMidPointY);
            // Entry arrow: a horizontal line from two radii left of the start midpoint to the
            // circle's left edge, with the arrowhead at the edge; with defaults it runs from x 20
            // to x 60.
            aGraphic.DrawLine(tempPen, (startpunkt.X - 2 * RADIUS), startpunkt.Y, startpunkt.X - RADIUS, startpunkt.Y);
            #endregion

            tempPen.Dispose();
            tempArrowEndCap.Dispose();
            tempFont.Dispose();
        }

        public void GenerateMidPoints()
        {
            // The start midpoint lies one radius in from the left margin and on the top margin;
            // with defaults that is (100, 60).
            int midPointX = ABST_ZUSTAENDERAND + RADIUS;
            int midPointY = ABST_ZUSTAENDERAND;

            #region reset
            // Every midpoint returns to (0, 0) and every visited flag to false, because the layout
            // treats (0, 0) as not placed yet and only recurses into unvisited states.
            foreach (State tempState in mStates.Values)
            {
                tempState.mMidPointX = 0;
                tempState.mMidPointY = 0;
                tempState.mMidPointsGenerated = false;
            }
            #endregion

            mStartState.mMidPointX = midPointX;
            mStartState.mMidPointY = midPointY;

            mMaxX = midPointX;
            mMaxY = midPointY;

            GenerateMidPoints(mStartState, midPointX, midPointY);
        }

        public void ReadXML(String aPath)
        {
            AutomatonXML tempAutomat = XML.ReadXML(aPath);
            // A file whose start state is not among its states is refused like one that does not
            // load, so the current automaton is kept.
            if (tempAutomat == null || tempAutomat.States == null || !Array.Exists(tempAutomat.States, tempState => tempState.Name == tempAutomat.StartState))
            {
                return;
            }

            // From here the old automaton is discarded; states are rebuilt from the file's names
            // and activities are linked to the new State objects.
            mMaxX = 0;
            mMaxY = 0;
            mStartState = null;
            mSelectedState = null;
            mStates.Clear();

            foreach (StateXML tempState in tempAutomat.States)
            {
                // A repeated state name keeps its first entry and ignores later ones.
                if (!mStates.ContainsKey(tempState.Name))
                {
                    mStates.Add(tempState.Name, new State(tempState.Name, tempState.IsEnd));
                }
            }

            foreach (ActivityXML tempActivity in tempAutomat.Activities)
            {
                // Transitions naming a state that is not among the loaded states are skipped.
                if (mStates.ContainsKey(tempActivity.StartState) && mStates.ContainsKey(tempActivity.EndState))
                {
                    mStates[tempActivity.StartState].mActivities.Add(new Activity(tempActivity.Activity, mStates[tempActivity.EndState]));
                }
            }

            if (mStates.ContainsKey(tempAutomat.StartState))
            {
                mStartState = mStates[tempAutomat.StartState];
            }

            GenerateMidPoints();
        }

        public void SaveXML(String aPath)
        {
            // Activities are counted first so the flat array can be sized before it is filled.
            int anzahlAct = 0;
            foreach (State tempState in mStates.Values)
            {
                anzahlAct += tempState.mActivities.Count;
            }

            AutomatonXML tempAutomat = new AutomatonXML();
            tempAutomat.States = new StateXML[mStates.Count];
            tempAutomat.Activities = new ActivityXML[anzahlAct];

            int tempCount = 0;
            int activityCount = 0;
            foreach (State tempState in mStates.Values)
            {
                tempAutomat.States[tempCount] = new StateXML(tempState.mName, tempState.mIsEndPoint);                
                tempCount++;
                foreach (Activity tempActivity in tempState.mActivities)
                {
                    // Key is written rather than Name, so epsilon moves are saved as empty labels
                    // and read back as epsilon, not as the ɛ character.
                    tempAutomat.Activities[activityCount] = new ActivityXML(tempState.mName, tempActivity.Key, tempActivity.EndState.mName);
                    activityCount++;
                }
            }
            tempAutomat.StartState = mStartState.mName;

            XML.SaveXML(aPath, tempAutomat);
        }

        public bool Optimize()
        {
            // The selected state will not belong to the new set of states, so it is cleared first.
            mSelectedState = null;
            #region alphabet holen
            // The alphabet is every distinct non-empty label. The empty label is epsilon and is
            // only followed inside closures, never used as a symbol of the new automaton.
            List<String> alphabet = new List<string>();
            foreach (State tempState in mStates.Values)
            {
                foreach (Activity tempActivity in tempState.mActivities)
                {
                    if (!alphabet.Contains(tempActivity.Key))
                    {
                        alphabet.Add(tempActivity.Key);
                    }
                }
            }
            if (alphabet.Contains(""))
            {
                alphabet.Remove("");
            }
            #endregion

            // The new start state is the epsilon closure of the old one, named after its members;
            // q0 with an epsilon move to q1 gives "q0,q1".
            List<State> startStates = new List<State>();
            startStates.Add(mStartState);
            List<State> epsilonHuelle = new List<State>();
            SortedList<String, String> names = new SortedList<string, string>();

            NFAtoDFA.GenEpsilonHuelle(startStates, ref epsilonHuelle, ref names);

            NFAtoDFA tempNFAtoDFA = new NFAtoDFA(epsilonHuelle, NFAtoDFA.GenName(names));
            Dictionary<string, State> tempStates = new Dictionary<string, State>();

            // States are built into a fresh dictionary and assigned only after Optimize returns,
            // so an exception leaves the current states as they were and reports false.
            try
            {
                State startState = tempNFAtoDFA.Optimize(tempStates, alphabet);
                if (startState != null)
                {
                    mStartState = startState;
                    mStates = tempStates;
                    GenerateMidPoints();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Absolute value, used by DrawActivity to keep the angle in the first quadrant.
        /// </summary>
        private float Betrag(float aFloat)
        {
            if (aFloat < 0)
            {
                aFloat = aFloat * -1;
            }
            return aFloat;
        }

        /// <summary>
        /// Places everything reachable from aState through GenMidPoints, then gives each state
        /// still at (0, 0) a place below the lowest one. Because mMaxY grows with each such state,
        /// each lands one gap further right and one gap further down: with mMaxY 300, gap 120 and
        /// margin 60, two of them land at (60, 420) and (180, 540).
        /// </summary>
        private void GenerateMidPoints(State aState, int aMidPointX, int aMidPointY)
        {
            #region aktuellen Knoten hinterlegen
            GenMidPoints(aState, aMidPointX, aMidPointY);
            #endregion

            #region restliche knoten behandeln
            int zaehler = ABST_ZUSTAENDERAND;
            foreach (State tempState in mStates.Values)
            {
                if (tempState.mMidPointX == 0 && tempState.mMidPointY == 0)
                {
                    tempState.mMidPointY = mMaxY + ABST_ZUSTAENDE;
                    tempState.mMidPointX = zaehler;
                    zaehler += ABST_ZUSTAENDE;

                    if (mMaxX < zaehler)
                    {
                        mMaxX = zaehler;
                    }
                    if (mMaxY < tempState.mMidPointY)
                    {
                        mMaxY = tempState.mMidPointY;
                    }
                }
            }

            #endregion
        }

        /// <summary>
        /// Depth-first layout step. Targets of aState go in the next column to the right; among
        /// still unplaced targets, the one with the highest GetEndStateCount goes first (a later
        /// activity wins a tie), below whatever the column already holds. With margin 60 and gap
        /// 120, the first two children of a start state at x 100 land at (220, 60) and (220, 180).
        /// </summary>
        private void GenMidPoints(State aState, int aMidPointX, int aMidPointY)
        {
            // Marked before recursing, so a cycle leading back to this state does not recurse into
            // it again.
            aState.mMidPointsGenerated = true;
            aMidPointX += ABST_ZUSTAENDE;
            int currMidPointY = ABST_ZUSTAENDERAND;
            int endStateCount = 0;

            List<State> endStateList = new List<State>();

            // Seeded with a non-null value only so the loop runs; each pass resets it, and the
            // loop stops once no unplaced target remains.
            State tempEndState = mStartState;
            while (tempEndState != null)
            {
                currMidPointY = ABST_ZUSTAENDERAND;
                endStateCount = 0;
                tempEndState = null;
                foreach (Activity tempAct in aState.mActivities)
                {
                    if (tempAct.EndState.GetEndStateCount() >= endStateCount && tempAct.EndState.mMidPointX == 0 && tempAct.EndState.mMidPointY == 0)
                    {
                        tempEndState = tempAct.EndState;
                        endStateCount = tempAct.EndState.GetEndStateCount();
                    }

                }

                if (tempEndState != null)
                {
                    foreach (State tempState in mStates.Values)
                    {
                        // Counts the states already in the target column to find the next free
                        // slot below them.
                        if (tempState.mMidPointX == aMidPointX)
                        {
                            currMidPointY += ABST_ZUSTAENDE;
                        }
                    }
                    tempEndState.mMidPointX = aMidPointX;
                    tempEndState.mMidPointY = currMidPointY;

                    // Collects targets of the just-placed state that sit in its own column, other
                    // than itself; below, each of them is moved one gap to the right.
                    foreach (Activity tempAct in tempEndState.mActivities)
                    {
                        if (tempAct.EndState.mMidPointX == aMidPointX && tempEndState != tempAct.EndState && !endStateList.Contains(tempAct.EndState))
                        {
                            endStateList.Add(tempAct.EndState);
                        }
                    }

                    if (mMaxX < aMidPointX)
                    {
                        mMaxX = aMidPointX;
                    }
                    if (mMaxY < currMidPointY)
                    {
                        mMaxY = currMidPointY;
                    }
                }
            }

            // Each collected state moves one gap right, and the column passed on for this state's
            // children moves right by one gap per collected state, so recursion continues beyond
            // the shifted ones.
            foreach (State tempState in endStateList)
            {
                tempState.mMidPointX += ABST_ZUSTAENDE;
                aMidPointX += ABST_ZUSTAENDE;
            }
            if (mMaxX < aMidPointX)
            {
                mMaxX = aMidPointX;
            }

            currMidPointY = ABST_ZUSTAENDERAND;


            // Recursion follows activity order into each target not yet visited, passing this
            // column so their targets go one column further right.
            foreach (Activity tempAct in aState.mActivities)
            {
                if (!tempAct.EndState.mMidPointsGenerated)
                {
                    GenMidPoints(tempAct.EndState, aMidPointX, currMidPointY);
                    currMidPointY += ABST_ZUSTAENDE;
                }
            }
        }

        private void DrawActivity(Graphics aGraphic, State aStartState, State aEndState, String aName)
        {
            Pen tempPen = new Pen(Color.FromArgb(150, Color.Blue), 2);
            tempPen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            System.Drawing.Drawing2D.AdjustableArrowCap tempArrowEndCap = new System.Drawing.Drawing2D.AdjustableArrowCap(4, 4, true);
            tempPen.CustomEndCap = tempArrowEndCap;
            tempPen.Alignment = System.Drawing.Drawing2D.PenAlignment.Inset;

            Font tempFont = new System.Drawing.Font("Arial", 9);

            float startX = aStartState.mMidPointX - aEndState.mMidPointX;
            float startY = aStartState.mMidPointY - aEndState.mMidPointY;

            int signaX = 1;
            int signaY = 1;

            if (startX < 0)
            {
                signaX = -1;
            }

            if (startY < 0)
            {
                signaY = -1;
            }

            // The unit vector (x, y) points from the end midpoint toward the start midpoint: the
            // angle of |dy/dx| fixes its slope and the signs of dx and dy its quadrant. With dx 0
            // the ratio is infinite and the angle is a right angle, so vertical lines still work.
            double betrag = Math.Atan(Betrag(startY / startX));
            float x = (float)(Math.Cos(betrag) * signaX);
            float y = (float)(Math.Sin(betrag) * signaY);

            #region Punkte zeichnen
            int abstandAuserhalbKreisAnfang = RADIUS + 2;
            // Both endpoints sit RADIUS + 2 from their midpoints along that vector, just outside
            // each circle, and the arrowhead lands at the end circle.
            PointF intersPoint1 = new PointF(aStartState.mMidPointX - abstandAuserhalbKreisAnfang * x, aStartState.mMidPointY - abstandAuserhalbKreisAnfang * y);
            PointF intersPoint2 = new PointF(aEndState.mMidPointX + abstandAuserhalbKreisAnfang * x, aEndState.mMidPointY + abstandAuserhalbKreisAnfang * y);

            // Shifting both points three pixels along (y, -x) moves the line sideways. The reverse
            // transition has the opposite vector and shifts the other way, so A to B and B to A
            // show as two parallel lines: start (100, 60) and end (220, 60) give x -1, y 0 and a
            // line from (142, 63) to (178, 63), while the reverse runs at y 57.
            intersPoint1.X += 3 * y;
            intersPoint1.Y -= 3 * x;

            intersPoint2.X += 3 * y;
            intersPoint2.Y -= 3 * x;

            aGraphic.DrawLine(tempPen, intersPoint1.X, intersPoint1.Y, intersPoint2.X, intersPoint2.Y);
            #endregion

            #region Text zeichnen

            // The label starts at the line's midpoint and moves three more pixels to the same side
            // as the line.
            PointF textpoint = new PointF(intersPoint1.X - ((intersPoint1.X - intersPoint2.X) / 2), intersPoint1.Y - ((intersPoint1.Y - intersPoint2.Y) / 2));
            float hoehe;
            float breite;
            
            SizeF tempFontSize = aGraphic.MeasureString(aName, tempFont);
            hoehe = tempFontSize.Height;
            breite = aGraphic.MeasureString(aName, tempFont).Width;

            textpoint.X += 3 * y;
            textpoint.Y -= 3 * x;

            // When the arrow points down (start above end) the label moves left by its width
            // scaled by y, and when it points left it moves up by its height scaled by x.
            if (signaY < 0)
            {
                textpoint.X += breite * y;
            }
            if (signaX > 0)
            {
                textpoint.Y -= hoehe * x;
            }

            aGraphic.DrawString(aName, tempFont, Brushes.Blue, textpoint);
            #endregion

            tempPen.Dispose();
            tempArrowEndCap.Dispose();
            tempFont.Dispose();
        }

        /// <summary>
        /// Self-loop: the merged label goes above and right of the circle, and the arc's box, 1.5
        /// radii wide, starts a third of a radius right of the midpoint and 1.7 radii above it,
        /// with the arc starting at 188 degrees.
        /// </summary>
        private void DrawCircle(Graphics aGraphic, State aState, String aName)
        {
            Pen tempPen = new Pen(Color.FromArgb(150, Color.Blue), 2);
            tempPen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            System.Drawing.Drawing2D.AdjustableArrowCap tempArrowEndCap = new System.Drawing.Drawing2D.AdjustableArrowCap(4, 4, true);
            tempPen.CustomEndCap = tempArrowEndCap;
            tempPen.Alignment = System.Drawing.Drawing2D.PenAlignment.Inset;

            Font tempFont = new System.Drawing.Font("Arial", 9);

            PointF textpoint = new PointF(aState.mMidPointX + RADIUS - 5, aState.mMidPointY - RADIUS * 1.5f);
            aGraphic.DrawString(aName, tempFont, Brushes.Blue, textpoint);

            #region kreisbeschreibung
            PointF startpunktKreis = new PointF(aState.mMidPointX + RADIUS / 3, aState.mMidPointY - RADIUS * 1.7f);
            // The sweep grows with RADIUS but is capped at 265 degrees: RADIUS 40 gives 263, and
            // from 42 up it stays at 265.
            int sweepCircle = 270 - 47 + RADIUS;
            if (sweepCircle > 270 - 5)
            {
                sweepCircle = 270 - 5;
            }
            aGraphic.DrawArc(tempPen, startpunktKreis.X, startpunktKreis.Y, RADIUS * 1.5f, RADIUS * 1.5f, 270 - 82, sweepCircle);
            #endregion

            tempPen.Dispose();
            tempArrowEndCap.Dispose();
            tempFont.Dispose();
        }
    }
}
