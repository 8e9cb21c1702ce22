using System;
using System.ComponentModel;
using Renralia.Applications.Synapse;
using Renralia.WCF.Synapse.VM;

namespace Renralia.Infection_Control_and_Prevention
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class GetHierarchiesAndTreeCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        public GetHierarchiesAndTreeCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public Hierarchy[] Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (Hierarchy[])this.results[0];
            }
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class GetQuestionsCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        public GetQuestionsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public InfectionControl_Question[] Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (InfectionControl_Question[])this.results[0];
            }
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class GetOptionsCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        public GetOptionsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public InfectionControl_Option[] Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (InfectionControl_Option[])this.results[0];
            }
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class GetQuestionMappingsCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        public GetQuestionMappingsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public InfectionControl_QuestionMapping[] Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (InfectionControl_QuestionMapping[])this.results[0];
            }
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class GetDefaultActionsCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        public GetDefaultActionsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public InfectionControl_DefaultAction[] Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (InfectionControl_DefaultAction[])this.results[0];
            }
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class GetColorThresholdsCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        public GetColorThresholdsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public InfectionControl_ColorThresholds[] Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (InfectionControl_ColorThresholds[])this.results[0];
            }
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class GetQuestionTypesCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        public GetQuestionTypesCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public InfectionControl_QuestionType[] Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (InfectionControl_QuestionType[])this.results[0];
            }
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class GetObservationPersonsCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        public GetObservationPersonsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public InfectionControl_ObservationPerson[] Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (InfectionControl_ObservationPerson[])this.results[0];
            }
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class GetFieldsCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        public GetFieldsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public InfectionControl_Field[] Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (InfectionControl_Field[])this.results[0];
            }
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class GetFieldValuesCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        public GetFieldValuesCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public InfectionControl_FieldValue[] Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (InfectionControl_FieldValue[])this.results[0];
            }
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class GetEntryPeriodsCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        public GetEntryPeriodsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public InfectionControl_EntryPeriod[] Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (InfectionControl_EntryPeriod[])this.results[0];
            }
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class GetFrequenciesCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        public GetFrequenciesCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public InfectionControl_Frequency[] Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (InfectionControl_Frequency[])this.results[0];
            }
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class GetLoginInfoCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        public GetLoginInfoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public InfectionControl_UserLoginInfo[] Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (InfectionControl_UserLoginInfo[])this.results[0];
            }
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class GetLocationsCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        public GetLocationsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public InfectionControl_Location[] Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (InfectionControl_Location[])this.results[0];
            }
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class GetUserLocationsCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        public GetUserLocationsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public InfectionControl_UserLocation[] Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (InfectionControl_UserLocation[])this.results[0];
            }
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class GetHierarchyLocationsCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        public GetHierarchyLocationsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public InfectionControl_HierarchyLocation[] Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (InfectionControl_HierarchyLocation[])this.results[0];
            }
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class GetQuestionLocationsCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        public GetQuestionLocationsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public InfectionControl_QuestionLocation[] Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (InfectionControl_QuestionLocation[])this.results[0];
            }
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class GetAllLocationUsersForRoleCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        public GetAllLocationUsersForRoleCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public InfectionControl_LocUserRole[] Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (InfectionControl_LocUserRole[])this.results[0];
            }
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class GetLocactionStatusCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        public GetLocactionStatusCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public LocationStatus[] Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (LocationStatus[])this.results[0];
            }
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class UploadDataCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        public UploadDataCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public ReturnResult[] Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (ReturnResult[])this.results[0];
            }
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class UploadSurveyDataCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        public UploadSurveyDataCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public ReturnResult[] Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (ReturnResult[])this.results[0];
            }
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class UploadObservationalDataCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        public UploadObservationalDataCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public ReturnResult[] Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (ReturnResult[])this.results[0];
            }
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class DownloadDataCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        public DownloadDataCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public byte[] Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (byte[])this.results[0];
            }
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class D_ICCompletedLocationCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        public D_ICCompletedLocationCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public InfectionControl_CompletedLocation Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (InfectionControl_CompletedLocation)this.results[0];
            }
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class GetAnswersCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        public GetAnswersCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public InfectionControl_Answer[] Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (InfectionControl_Answer[])this.results[0];
            }
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class RegisterUserCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        public RegisterUserCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public InfectionControl_DemoUserRegistration Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (InfectionControl_DemoUserRegistration)this.results[0];
            }
        }
    }
}
