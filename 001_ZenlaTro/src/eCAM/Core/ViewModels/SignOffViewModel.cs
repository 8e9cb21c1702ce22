/*
 * Sign-off view model that loads SignOffUser items through the shared DataManager instance's
 * database manager.
 */
namespace eCAM.Core.ViewModels {
    using ZenlaTro.Core;
    using System.Collections.Generic;

    public class SignOffViewModel : BaseViewModel {
        public IEnumerable<SignOffUser> GetSignOfUsers() {
            return DataManager.Instance.mDBManager.GetItems<SignOffUser, int>();
        }
    }
}
