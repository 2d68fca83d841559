/*
 * Plain data shapes for XmlSerializer: the root carries the start state's name as an attribute,
 * states and activities are element arrays, and activities refer to states by name. The
 * parameterless constructors are needed for deserialization; the others fill the fields when
 * saving.
 */
using System;
using System.Xml.Serialization;

namespace Automaton
{
    public class AutomatonXML
    {
        [XmlAttribute]
        public String StartState;

        public StateXML[] States;
        public ActivityXML[] Activities;

        public AutomatonXML()
        {

        }
    }

    public class StateXML
    {
        [XmlAttribute]
        public String Name;
        [XmlAttribute]
        public bool IsEnd;

        public StateXML()
        {

        }

        public StateXML(String aName, bool aIsEnd)
        {
            Name = aName;
            IsEnd = aIsEnd;
        }
    }

    public class ActivityXML
    {
        [XmlAttribute]
        public String StartState;
        /// <summary>
        /// An empty Activity string stands for an epsilon move.
        /// </summary>
        [XmlAttribute]
        public String Activity;
        [XmlAttribute]
        public String EndState;

        public ActivityXML()
        {

        }

        public ActivityXML(String aStartState, String aActivity, String aEndState)
        {
            StartState = aStartState;
            Activity = aActivity;
            EndState = aEndState;
        }
    }
}
