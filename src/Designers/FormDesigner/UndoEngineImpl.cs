using System;
using System.Collections.Generic;
using System.ComponentModel.Design;

namespace SRS_Reporting_Services_Server.Designers.FormDesigner
{
    /// <summary>
    /// The form designer's undo engine: it keeps every undo unit the designer records while Enabled.
    /// The units before currentPos can be undone, those from currentPos on can be redone; a new unit
    /// drops the ones that could be redone.
    /// </summary>
    public class UndoEngineImpl : UndoEngine
    {
        private readonly List<UndoUnit> undoList = new List<UndoUnit>();
        public int currentPos = 0;

        public UndoEngineImpl(IServiceProvider provider) : base(provider)
        {
        }

        public int undoListCount
        {
            get { return undoList.Count; }
        }

        public void DoUndo()
        {
            try
            {
                if (currentPos > 0)
                {
                    undoList[currentPos - 1].Undo();
                    currentPos--;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// An UndoUnit undone once is redone by its next Undo call.
        /// </summary>
        public void DoRedo()
        {
            try
            {
                if (currentPos < undoList.Count)
                {
                    undoList[currentPos].Undo();
                    currentPos++;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        protected override void AddUndoUnit(UndoUnit unit)
        {
            undoList.RemoveRange(currentPos, undoList.Count - currentPos);
            undoList.Add(unit);
            currentPos = undoList.Count;
        }
    }
}
