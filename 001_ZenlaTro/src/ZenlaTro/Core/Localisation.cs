/*
 * Builds the dictionary of display labels that other code looks up with the key constants declared
 * here. SetupLocalisation replaces LocalisationStrings with a new dictionary. It first fills ten
 * hierarchy labels based on AppConfigurations.CurrentLocalazation, then adds service labels chosen
 * by AppConfigurations.RectificationLocalization. That order matters, because several service
 * variants overwrite the Environmental or Area label set in the first step. Dictionary.Add throws
 * on a duplicate key, so every helper that touches a key that may already exist checks ContainsKey
 * and assigns through the indexer instead. Calling setup again discards all earlier entries.
 */
using System.Collections.Generic;

namespace ZenlaTro.Core
{
    public static class Localisation
    {


      /// <summary>
      /// Null until SetupLocalisation runs, and each helper writes to it without a null check, so
      /// they rely on setup creating it first.
      /// </summary>
      public static Dictionary<string, string> LocalisationStrings { get; set; }

        /// <summary>
        /// Lookups must use these constants exactly, because a Dictionary created with no comparer
        /// compares string keys case-sensitively.
        /// </summary>
        public const string localisation_Trust_key = "localisation_Trust_key";
        public const string localisation_Zone_key = "localisation_Zone_key";
        public const string localisation_Site_key = "localisation_Site_key";
        public const string localisation_Section_key = "localisation_Section_key";
        public const string localisation_Ward_key = "localisation_Ward_key";
        public const string localisation_Area_key = "localisation_Area_key";
        public const string localisation_Domains_key = "localisation_domains_key";
        public const string localisation_Questionnaires_key = "localisation_questionnaires_key";
        public const string localisation_Room_key = "localisation_Room_key";
        public const string localisation_Environmental_key = "localisation_Environmental_key";


        /// <summary>
        /// These service keys are filled by the rectification step, and which ones exist depends on
        /// the variant. Dortarel and Ixrotro add only the first five, while the others add all
        /// eight.
        /// </summary>
        public const string localisation_Domestic_key = "localisation_Domestic_key";
        public const string localisation_Estates_key = "localisation_Estates_key";
        public const string localisation_Nursing_key = "localisation_Nursing_key";
        public const string localisation_Porters_key = "localisation_Porters_key";
        public const string localisation_Beds_key = "localisation_Beds_key";
        public const string localisation_Cleaning_key = "localisation_Cleaning_key";
        public const string localisation_Maintainance_key = "localisation_Maintainance_key";
        public const string localisation_Catering_Attendant_key = "localisation_Catering_Attendant_key";

        public static void SetupLocalisation()
        {
            LocalisationStrings = new Dictionary<string, string>();
            // Every value other than NHS gets the RALDEZO wording.
            if(AppConfigurations.CurrentLocalazation == AppConfigurations.eCAMLocalization.NHS)
            {
                NHS_Localisation();
            }
            else
            {
                RALDEZO_Localisation();
            }

            // Exactly one branch runs, and any value not listed falls through to
            // Default_Rectification.
            if(AppConfigurations.RectificationLocalization == AppConfigurations.eCAMRectificationLocalization.Ixrotro)
            {
                Ixrotro_Rectification();
            }
            else if(AppConfigurations.RectificationLocalization == AppConfigurations.eCAMRectificationLocalization.Dortarel)
            {
                Dortarel_Rectification();
            }
            else if (AppConfigurations.RectificationLocalization == AppConfigurations.eCAMRectificationLocalization.VelsaVel)
            {
                AB_Rectification();
            }
            else if(AppConfigurations.RectificationLocalization == AppConfigurations.eCAMRectificationLocalization.Cymedor)
            {
                Cymedor_Rectification();
            }
            else if (AppConfigurations.RectificationLocalization == AppConfigurations.eCAMRectificationLocalization.Dorlezo)
            {
                Dorlezo_Rectification();
            }
           else if(AppConfigurations.RectificationLocalization == AppConfigurations.eCAMRectificationLocalization.Domains)
            {
                Domains_Localisation();
            }
            else
            {
                Default_Rectification();
            }
        }

        /// <summary>
        /// Adds only five keys, so the Cleaning, Maintainance and Catering Attendant keys stay
        /// absent and Environmental keeps its base label.
        /// </summary>
        static void Dortarel_Rectification()
        {
            // A plain Add works here because neither base method adds these keys; if a base method
            // did, this call would throw.
            LocalisationStrings.Add(localisation_Domestic_key, "Cleaning");
            LocalisationStrings.Add(localisation_Estates_key, "User");
            LocalisationStrings.Add(localisation_Nursing_key, "Nursing & HCA");
            LocalisationStrings.Add(localisation_Porters_key, "Porters");
            LocalisationStrings.Add(localisation_Beds_key, "Beds");
        }

        static void Ixrotro_Rectification()
        {
            LocalisationStrings.Add(localisation_Domestic_key, "Housekeeping");
            LocalisationStrings.Add(localisation_Estates_key, "Estates");
            LocalisationStrings.Add(localisation_Nursing_key, "Nursing");
            LocalisationStrings.Add(localisation_Porters_key, "Porters");
            LocalisationStrings.Add(localisation_Beds_key, "Beds");
            // Both base methods always add Environmental, so the indexer branch is the one that
            // runs and the label becomes Catering.
            if (LocalisationStrings.ContainsKey(localisation_Environmental_key))
            {
                LocalisationStrings[localisation_Environmental_key] = "Catering";
            }
            else
            {
                LocalisationStrings.Add(localisation_Environmental_key, "Catering");
            }
        }

        /// <summary>
        /// Adds eight keys with Add, so it needs a dictionary holding none of them. The variants
        /// below call it first and then overwrite single labels.
        /// </summary>
        static void Default_Rectification()
        {
            LocalisationStrings.Add(localisation_Domestic_key, "Facilities");
            LocalisationStrings.Add(localisation_Estates_key, "Estates");
            LocalisationStrings.Add(localisation_Nursing_key, "Nursing");
            LocalisationStrings.Add(localisation_Porters_key, "Porters");
            LocalisationStrings.Add(localisation_Beds_key, "Beds");
            LocalisationStrings.Add(localisation_Cleaning_key, "Cleaning");
            LocalisationStrings.Add(localisation_Maintainance_key, "Maintainance");
            LocalisationStrings.Add(localisation_Catering_Attendant_key, "Catering Attendant");
        }
        static void Dorlezo_Rectification()
        {
            Default_Rectification();
            // Always true right after Default_Rectification, so Nursing ends as Dept/Clinical.
            if (LocalisationStrings.ContainsKey(localisation_Nursing_key))
            {
                LocalisationStrings[localisation_Nursing_key] = "Dept/Clinical";
            }
            else
            {
                LocalisationStrings.Add(localisation_Nursing_key, "Dept/Clinical");
            }
        }
        static void Cymedor_Rectification()
        {
            Default_Rectification();
            // Replaces Facilities with Domestics and leaves the other default labels as they are.
            if (LocalisationStrings.ContainsKey(localisation_Domestic_key))
            {
                LocalisationStrings[localisation_Domestic_key] = "Domestics";
            }
            else
            {
                LocalisationStrings.Add(localisation_Domestic_key, "Domestics");
            }
        }

        static void AB_Rectification()
        {
            // Trace for NHS with VelsaVel: Environmental changes from Environmental to Budget
            // Holder, Porters from Porters to IPaC, and Beds from Beds to Closed Wards.
            Default_Rectification();
            if (LocalisationStrings.ContainsKey(localisation_Environmental_key))
            {
                LocalisationStrings[localisation_Environmental_key] = "Budget Holder";
            }
            else
            {
                LocalisationStrings.Add(localisation_Environmental_key, "Budget Holder");
            }
            if (LocalisationStrings.ContainsKey(localisation_Porters_key))
            {
                LocalisationStrings[localisation_Porters_key] = "IPaC";
            }
            else
            {
                LocalisationStrings.Add(localisation_Porters_key, "IPaC");
            }
            if (LocalisationStrings.ContainsKey(localisation_Beds_key))
            {
                LocalisationStrings[localisation_Beds_key] = "Closed Wards";
            }
            else
            {
                LocalisationStrings.Add(localisation_Beds_key, "Closed Wards");
            }
        }


        /// <summary>
        /// Also renames the Area level. The NHS base uses "Area" and RALDEZO uses "Room", and both
        /// become "Questionnaire".
        /// </summary>
        static void Domains_Localisation()
        {
            Default_Rectification();
            if (LocalisationStrings.ContainsKey(localisation_Area_key))
            {
                LocalisationStrings[localisation_Area_key] = "Questionnaire";
            }
            else
            {
                LocalisationStrings.Add(localisation_Area_key, "Questionnaire");
            }
            // After these blocks Domestic reads Cleaning and Estates reads Maintainance, the same
            // text the Cleaning and Maintainance keys already hold from the defaults.
            if (LocalisationStrings.ContainsKey(localisation_Domestic_key))
            {
                LocalisationStrings[localisation_Domestic_key] = "Cleaning";
            }
            else
            {
                LocalisationStrings.Add(localisation_Domestic_key, "Cleaning");
            }
            if (LocalisationStrings.ContainsKey(localisation_Estates_key))
            {
                LocalisationStrings[localisation_Estates_key] = "Maintainance";
            }
            else
            {
                LocalisationStrings.Add(localisation_Estates_key, "Maintainance");
            }
            // Environmental, set by the base step, becomes Catering Attendant, matching the
            // Catering Attendant key.
            if (LocalisationStrings.ContainsKey(localisation_Environmental_key))
            {
                LocalisationStrings[localisation_Environmental_key] = "Catering Attendant";
            }
            else
            {
                LocalisationStrings.Add(localisation_Environmental_key, "Catering Attendant");
            }
            
        }

        /// <summary>
        /// Adds all ten hierarchy keys. RALDEZO_Localisation adds the same ten, so running both on
        /// one dictionary would throw on the first duplicate.
        /// </summary>
        static void NHS_Localisation()
        {
            LocalisationStrings.Add(localisation_Trust_key, "Trust");
            LocalisationStrings.Add(localisation_Zone_key, "Zone");
            LocalisationStrings.Add(localisation_Site_key, "Site");
            LocalisationStrings.Add(localisation_Section_key, "Section");
            LocalisationStrings.Add(localisation_Ward_key, "Ward");
            LocalisationStrings.Add(localisation_Area_key, "Area");
            LocalisationStrings.Add(localisation_Domains_key, "Domain");
            LocalisationStrings.Add(localisation_Questionnaires_key, "Questionnaire");
            LocalisationStrings.Add(localisation_Room_key, "Room");
            LocalisationStrings.Add(localisation_Environmental_key, "Environmental");
            
        }

        /// <summary>
        /// Shifts the level names: the Ward key reads Area, the Area key reads Room and the Room
        /// key reads Location, so a label must be fetched by its key and not inferred from the
        /// key's name.
        /// </summary>
        static void RALDEZO_Localisation()
        {
            LocalisationStrings.Add(localisation_Trust_key, "Organisation");
            LocalisationStrings.Add(localisation_Zone_key, "Zone");
            LocalisationStrings.Add(localisation_Site_key, "Site");
            LocalisationStrings.Add(localisation_Section_key, "Section");
            LocalisationStrings.Add(localisation_Ward_key, "Area");
            LocalisationStrings.Add(localisation_Area_key, "Room");
            LocalisationStrings.Add(localisation_Domains_key, "Domain");
            LocalisationStrings.Add(localisation_Questionnaires_key, "Questionnaire");
            LocalisationStrings.Add(localisation_Room_key, "Location");
            LocalisationStrings.Add(localisation_Environmental_key, "Environmental");
        }
    }

}
