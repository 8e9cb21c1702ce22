/*
 * Registration result with a message and a registered flag. The second constructor copies both
 * from the backing-field members of the demo registration response.
 */
namespace ZenlaTro.Core.Models.Registration
{
    using Renralia.WCF.Synapse.VM;
    public class UserRegistrationResponce
    {
        public UserRegistrationResponce()
        {

        }

        public UserRegistrationResponce(InfectionControl_DemoUserRegistration res)
        {
            this.Message = res.Messagek__BackingField;
            this.Registered = res.Registeredk__BackingField;
        }

        public string Message { get; set; }
        public bool Registered { get; set; }
    }
}
