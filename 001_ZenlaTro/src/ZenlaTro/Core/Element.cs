/*
 * Models audit elements read from XML, all attributes as text. AreaElement carries severity,
 * likelihood and active values around one nested Element. Element holds its Action entries, which
 * SQLite skips, beside an ActionJSON string, and for each staff group it keeps the raw attribute
 * in an _XML property while a get-only property exposes the inverted value through ToggleValue.
 * Disposal cascades: AreaElement disposes its Element, which disposes each of its ActionModel
 * entries and then drops the array.
 */
using System;

namespace ZenlaTro.Core
{
    public class AreaElement
        : System.IDisposable
    {
        [System.Xml.Serialization.XmlAttribute("pkAreaElementId")]
        public string pkAreaElementId { get; set; }

        [System.Xml.Serialization.XmlAttribute("Severity")]
        public string Severity { get; set; }

        [System.Xml.Serialization.XmlAttribute("Likelihood")]
        public string Likelihood { get; set; }

        [System.Xml.Serialization.XmlAttribute("Active")]
        public string Active { get; set; }

        /// <summary>
        /// Filled from the single nested Element child; it stays null when the XML has none.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Element")]
        public Element Element { get; set; }

        public void Dispose()
        {
            pkAreaElementId = Severity = Likelihood = Active = null;
            // Guards the nested dispose, so a missing child or a second Dispose call is harmless
            // because the reference is already null.
            if (this.Element != null)
            {
                this.Element.Dispose();
            }
            this.Element = null;
        }
    }

    public class Element : EntityBase<long>, IDisposable
    {
        /// <summary>
        /// SQLite.Ignore keeps this array out of any table mapping, so it comes only from XML;
        /// ActionJSON is the separate plain string property.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Action")]
        [SQLite.Ignore]
        public ActionModel[] Action { get; set; }
        public string ActionJSON { get; set; }

        [System.Xml.Serialization.XmlAttribute("pkElementId")]
        public string pkElementId { get; set; }

        [System.Xml.Serialization.XmlAttribute("pkVersionId")]
        public string pkVersionId { get; set; }

        [System.Xml.Serialization.XmlAttribute("ElementTitle")]
        public string ElementTitle { get; set; }

        [System.Xml.Serialization.XmlAttribute("ElementDescription")]
        public string ElementDescription { get; set; }

        /// <summary>
        /// The raw attribute text stays here untouched; IsDomestic below returns its inverse, and
        /// the same pairing repeats for the five other groups.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("isDomestic")]
        public string isDomestic_XML { get; set; }
        /// <summary>
        /// Get-only and computed on every read, so changing isDomestic_XML changes this value at
        /// once.
        /// </summary>
        public string IsDomestic
        {
            get
            {
                return ToggleValue(isDomestic_XML);
            }
        }

        [System.Xml.Serialization.XmlAttribute("isEstates")]
        public string isEstates_XML { get; set; }
        public string IsEstates
        {
            get
            {
                return ToggleValue(isEstates_XML);
            }
        }

        [System.Xml.Serialization.XmlAttribute("isNursing")]
        public string isNursing_XML { get; set; }
        public string IsNursing
        {
            get
            {
                return ToggleValue(isNursing_XML);
            }
        }

        [System.Xml.Serialization.XmlAttribute("isEnvironmental")]
        public string isEnvironmental_XML { get; set; }
        public string IsEnvironmental
        {
            get
            {
                return ToggleValue(isEnvironmental_XML);
            }
        }

        [System.Xml.Serialization.XmlAttribute("isPorters")]
        public string isPorters_XML { get; set; }
        public string IsPorters
        {
            get
            {
                return ToggleValue(isPorters_XML);
            }
        }

        [System.Xml.Serialization.XmlAttribute("isBeds")]
        public string isBeds_XML { get; set; }
        public string IsBeds
        {
            get
            {
                return ToggleValue(isBeds_XML);
            }
        }

        [System.Xml.Serialization.XmlAttribute("fkQuestionnaireId")]
        public string fkQuestionnaireId { get; set; }

        public void Dispose()
        {
            fkQuestionnaireId = ElementTitle = ElementDescription = pkVersionId = pkElementId = ActionJSON = null;
            // The guard lets Dispose run on an element with no actions and makes a repeat call
            // skip the loop, since Action is nulled inside it.
            if (Action != null)
            {
                foreach (var obj in Action)
                {
                    obj.Dispose();
                }
                Action = null;
            }
        }

        /// <summary>
        /// Exact ordinal comparison: "1" gives "0", and everything else gives "1", including null,
        /// empty, "0", " 1" or "true"; for example isNursing="1" makes IsNursing "0", and a missing
        /// attribute makes it "1".
        /// </summary>
        private string ToggleValue(string XMLValue)
        {
            if (string.IsNullOrEmpty(XMLValue))
            {
                return "1";
            }
            if (XMLValue.Equals("0"))
            {
                return "1";
            }
            if (XMLValue.Equals("1"))
            {
                return "0";
            }
            return "1";
        }
    }
}
