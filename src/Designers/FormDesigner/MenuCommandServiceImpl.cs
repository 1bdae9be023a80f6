using System;
using System.ComponentModel.Design;

namespace SRS_Reporting_Services_Server.Designers.FormDesigner
{
    /// <summary>
    /// The form designer's menu command service: Undo and Redo go to the undo engine the designer host
    /// holds at that moment (it is replaced while forms are rebuilt); every other command goes to the
    /// commands the designers added.
    /// </summary>
    public class MenuCommandServiceImpl : MenuCommandService
    {
        private readonly IServiceProvider serviceProvider;

        public MenuCommandServiceImpl(IServiceProvider serviceProvider) : base(serviceProvider)
        {
            this.serviceProvider = serviceProvider;
        }

        public override bool GlobalInvoke(CommandID commandID)
        {
            try
            {
                if (commandID.Equals(StandardCommands.Undo) || commandID.Equals(StandardCommands.Redo))
                {
                    UndoEngineImpl undoEngine = serviceProvider.GetService(typeof(UndoEngine)) as UndoEngineImpl;
                    if (undoEngine == null)
                    {
                        return false;
                    }
                    if (commandID.Equals(StandardCommands.Undo))
                    {
                        undoEngine.DoUndo();
                    }
                    else
                    {
                        undoEngine.DoRedo();
                    }
                    return true;
                }
                return base.GlobalInvoke(commandID);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
