/*
 * Records the name of each executed command in an analytics adapter, with any log data the command
 * context carries appended to it. The constructor creates the adapter, calls its Initialize right
 * away and keeps the result, and it picks the workspace: the resource default, or a
 * caller-supplied one. Execute sets up a session on first use, builds the identifier, and passes
 * it to RegisterCommand.
 */
using Melvemex.Shared.MiriNor.UserinterfaceLayer.AnalyticsSystem;
using Melvemex.MiriNor.Shared.Revit.BL.Misc;
using Melvemex.MiriNor.Shared.Revit.BL.Platform;

namespace Melvemex.MiriNor.CommandManagement.BL.BalableCommands
{
    public class SendAnalyticsInformationOfRevitSessionCommand : BasicRevitBalableCommand
    {
        private readonly string _strAnalyticsWorkspace;
        private readonly SCULAnalyticsSenderObjectAdapter _analyticsSenderCommandAdapter;
        private readonly bool _bUseAnalytics;

        public SendAnalyticsInformationOfRevitSessionCommand()
            : this(null)
        {
            // empty
        }

        /// <summary>
        /// Constructor for fast initialization of analytics workspace.
        /// </summary>
        /// <param name="strAnalyticsWorkspace"></param>
        public SendAnalyticsInformationOfRevitSessionCommand(string strAnalyticsWorkspace)
            : base()
        {
            _strAnalyticsWorkspace = Melvemex.MiriNor.Shared.Revit.BL.Platform.Resources.Resources_en.AnalyticsWorkspace;
            _analyticsSenderCommandAdapter = new SCULAnalyticsSenderObjectAdapter();
            _bUseAnalytics = _analyticsSenderCommandAdapter.Initialize();

            // A null, empty or whitespace argument keeps the resource default, so the
            // parameterless constructor always uses that default.
            if (!string.IsNullOrWhiteSpace(strAnalyticsWorkspace))
            {
                _strAnalyticsWorkspace = strAnalyticsWorkspace;
            }
        }

        public void Execute(CommandContext context)
        {
            // Session setup runs only while the adapter reports it is not initialized; after that,
            // calls go straight to registering the command.
            if (!_analyticsSenderCommandAdapter.IsInitialized())
            {
                // InitializeSession is attempted before the stored Initialize result is checked,
                // and the method returns if either is false.
                if (!_analyticsSenderCommandAdapter.InitializeSession(_strAnalyticsWorkspace) || !_bUseAnalytics)
                {
                    return;
                }
            }

            string strCommandIdentifier = context.GetCommandName();
            // For a command "X" with log data [a, b], the identifier becomes "X" + QuestionMark +
            // "a" + Seperator + "b"; with null or empty log data it stays "X".
            if (context.GetLogData() != null && context.GetLogData().Count > 0)
            {
                strCommandIdentifier = strCommandIdentifier + Melvemex.MiriNor.Shared.Revit.BL.Platform.Resources.Resources_en.QuestionMark + string.Join(Melvemex.MiriNor.Shared.Revit.BL.Platform.Resources.Resources_en.Seperator, context.GetLogData());
            }

            _analyticsSenderCommandAdapter.RegisterCommand(strCommandIdentifier);
        }

        public void Cancel(CommandContext context)
        {
        }
    }
}
