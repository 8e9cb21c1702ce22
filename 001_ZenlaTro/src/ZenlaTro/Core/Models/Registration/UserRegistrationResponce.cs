namespace ZenlaTro.Core.Models.Registration
{
    using Renralia.WCF.Synapse.VM;
    public class UserRegistrationResponce
    {
        public UserRegistrationResponce()
        {

        }

        /// <summary>
        /// Copies the service's message and registered flag.
        /// </summary>
        public UserRegistrationResponce(InfectionControl_DemoUserRegistration res)
        {
            this.Message = res.Message;
            this.Registered = res.Registered;
        }

        public string Message { get; set; }
        public bool Registered { get; set; }
    }
}
