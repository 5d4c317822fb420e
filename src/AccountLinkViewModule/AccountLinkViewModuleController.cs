/*
 * Registers the account-link view controller and the menu button controller as shared objects, in
 * the GUI context only.
 */
namespace AccountLinkViewModule
{
	public class AccountLinkViewModuleController : ModuleController
	{
		public override ModuleControllerPriority Priority 
		{  
			get { return ModuleControllerPriority.HighLogic; }  
		}

		public override void Init(int context)
		{
			switch (context)
			{
				case Context.GUI:

					Shared.Add<AccountLinkViewController>(Context.GUI);
					Shared.Add<AccountLinkMenuButtonController>(Context.GUI);
					break;
				}
		}
	}
}
