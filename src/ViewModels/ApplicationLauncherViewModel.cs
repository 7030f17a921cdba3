/*
 * View model for the launcher window. It exposes one command that launches an OfficeSuite module
 * through its protocol, with the module supplied as the command parameter.
 */
using MSAppNS.MSConnect;
using MSAppNS.Utils.Analytics;
using MSAppNS.Utils.UriProtocols;
using MSAppNS.WindowsStore;
using Prism.Commands;
using Prism.Mvvm;

namespace OfficeSuite.ApplicationLauncher.ViewModels
{
    public class ApplicationLauncherViewModel : BindableBase
    {
        private readonly IProductId productId;

        public ApplicationLauncherViewModel(IProductId productId)
        {
            this.productId = productId;
            // The parameter type is nullable, so a binding that supplies no module reaches
            // LaunchApplication as null, which it ignores instead of launching.
            LaunchApplicationCommand = new DelegateCommand<MobiSystems.Modules.Modules?>(LaunchApplication);
        }

        public DelegateCommand<MobiSystems.Modules.Modules?> LaunchApplicationCommand { get; }

        private void LaunchApplication(MobiSystems.Modules.Modules? module)
        {
            if (module != null)
            {
                new ProtocolLauncher().Launch(module.Value);
            }
        }
    }
}
