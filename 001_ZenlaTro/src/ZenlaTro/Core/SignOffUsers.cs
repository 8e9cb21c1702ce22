/*
 * Maps the User elements of a SignOffUsers XML document to sign-off users, each read from its
 * UserIndex, Required and Header attributes.
 */
using System.Xml.Serialization;

namespace ZenlaTro.Core
{
    public class SignOffUser : EntityBase<int>
    {
        [XmlAttribute("UserIndex")]
        public int UserIndex { get; set; }
        [XmlAttribute("Required")]
        public int Required { get; set; }
        [XmlAttribute("Header")]
        public string Header { get; set; }

        /// <summary>
        /// Not serialized; a user counts as existing when its Header is neither null nor empty.
        /// </summary>
        [XmlIgnore]
        public bool Exist
        {
            get
            {
                return string.IsNullOrEmpty(Header) == false;
            }
        }
        /// <summary>
        /// Id only becomes UserIndex when this is called.
        /// </summary>
        public void SetId()
        {
            Id = UserIndex;
        }
    }

    [XmlRoot("SignOffUsers")]
    public class SignOffUsersCollection
    {
        [XmlElement("User")]
        public SignOffUser[] Users { get; set; }
    }
}
