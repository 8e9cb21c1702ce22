using ZenlaTro.Core.Models;
using eCAM.Core.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ZenlaTro.Core.Helpers;

#if __ANDROID__
using System.Runtime.Serialization.Json;
#endif
#if __IOS__
using System.Runtime.Serialization.Json;
#endif

namespace ZenlaTro.Core
{
    //Base Contents the Starndard Contents of the ViewModel
    public class BaseViewModel : IDisposable
    {
        public event EventHandler IsBusyChanged = delegate { };
        bool isBusy;
        public bool IsBusy
        {
            get { return isBusy; }
            set
            {
                isBusy = value;
                IsBusyChanged(this, System.EventArgs.Empty);
            }
        }

       

        public virtual void setDrillDownPath()
        {

        }
        public virtual void Dispose()
        {

        }

        public bool getValidationRoles()
        {
            return DataManager.Instance.getValidationRoles();
        }
        public byte[] CompressByteArray(string StringData)
        {
            byte[] compressedBytes = new byte[0];

            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(StringData);

            compressedBytes = DataManager.Instance.mGenericMethods.compressToByteArray(bytes);

            return compressedBytes;
        }

        public string DecompressByteArray(byte[] ByteArrayData)
        {
            return DataManager.Instance.mGenericMethods.decompressByteArray(ByteArrayData);
        }

        public List<Ward> GetUserWards()
        {
            List<Ward> WardArea = new List<Ward>();

            var theProfile =  DataManager.Instance.getUserAccessCollectionFromCache<UserWardCollection>().Profile.SingleOrDefault(x => x.pkUserID == DataManager.Instance.mCache.mUser.Membership.Profile.pkUserID);
            if (theProfile != null)
            {
                WardArea = new List<Ward>();
                WardArea .AddRange(
                                theProfile.Ward
                    );
            }
             

            return WardArea;
        }

       



        public UserCollection GetUserCollection()
        {
            UserCollection temp = new UserCollection();
            try
            {
                temp.User = DataManager.Instance.mDBManager.GetItems<User, long>().ToArray();

                if (temp.User != null)
                {
                    for (int i = 0; i < temp.User.Length; ++i)
                    {
                        temp.User[i].Membership = JsonSerializerHelper.DeserializeObject<Membership>(temp.User[i].MembershipJSON);
                    }
                }
            }
            catch (Exception M)
            {
                DataManager.Instance.saveErrorLog(M.Message + M.StackTrace);


            }



            return temp;
        }




    }
}
