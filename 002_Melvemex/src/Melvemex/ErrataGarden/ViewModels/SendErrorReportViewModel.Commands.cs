using Commands;

namespace Melvemex.ErrataGarden.ViewModels
{
    /// <summary>Backing fields of the dialog's commands (the part of the class that holds them).</summary>
    public partial class SendErrorReportViewModel
    {
        private RelayCommand _openErrorReportCommand;
        private RelayCommand _sendErrorReportCommand;
    }
}
