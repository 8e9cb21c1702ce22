using System;
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using System.Security.Authentication;
using Renralia.Applications.Synapse;
using Renralia.WCF.Synapse.VM;
using Renralia.WCF.Synapse;

namespace Renralia.Infection_Control_and_Prevention
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class InfectionControlClient : ClientBase<IInfectionControl>, IInfectionControl
    {
        private BeginOperationDelegate onBeginGetHierarchiesAndTreeDelegate;
        private EndOperationDelegate onEndGetHierarchiesAndTreeDelegate;
        private SendOrPostCallback onGetHierarchiesAndTreeCompletedDelegate;
        private BeginOperationDelegate onBeginGetQuestionsDelegate;
        private EndOperationDelegate onEndGetQuestionsDelegate;
        private SendOrPostCallback onGetQuestionsCompletedDelegate;
        private BeginOperationDelegate onBeginGetOptionsDelegate;
        private EndOperationDelegate onEndGetOptionsDelegate;
        private SendOrPostCallback onGetOptionsCompletedDelegate;
        private BeginOperationDelegate onBeginGetQuestionMappingsDelegate;
        private EndOperationDelegate onEndGetQuestionMappingsDelegate;
        private SendOrPostCallback onGetQuestionMappingsCompletedDelegate;
        private BeginOperationDelegate onBeginGetDefaultActionsDelegate;
        private EndOperationDelegate onEndGetDefaultActionsDelegate;
        private SendOrPostCallback onGetDefaultActionsCompletedDelegate;
        private BeginOperationDelegate onBeginGetColorThresholdsDelegate;
        private EndOperationDelegate onEndGetColorThresholdsDelegate;
        private SendOrPostCallback onGetColorThresholdsCompletedDelegate;
        private BeginOperationDelegate onBeginGetQuestionTypesDelegate;
        private EndOperationDelegate onEndGetQuestionTypesDelegate;
        private SendOrPostCallback onGetQuestionTypesCompletedDelegate;
        private BeginOperationDelegate onBeginGetObservationPersonsDelegate;
        private EndOperationDelegate onEndGetObservationPersonsDelegate;
        private SendOrPostCallback onGetObservationPersonsCompletedDelegate;
        private BeginOperationDelegate onBeginGetFieldsDelegate;
        private EndOperationDelegate onEndGetFieldsDelegate;
        private SendOrPostCallback onGetFieldsCompletedDelegate;
        private BeginOperationDelegate onBeginGetFieldValuesDelegate;
        private EndOperationDelegate onEndGetFieldValuesDelegate;
        private SendOrPostCallback onGetFieldValuesCompletedDelegate;
        private BeginOperationDelegate onBeginGetEntryPeriodsDelegate;
        private EndOperationDelegate onEndGetEntryPeriodsDelegate;
        private SendOrPostCallback onGetEntryPeriodsCompletedDelegate;
        private BeginOperationDelegate onBeginGetFrequenciesDelegate;
        private EndOperationDelegate onEndGetFrequenciesDelegate;
        private SendOrPostCallback onGetFrequenciesCompletedDelegate;
        private BeginOperationDelegate onBeginGetLoginInfoDelegate;
        private EndOperationDelegate onEndGetLoginInfoDelegate;
        private SendOrPostCallback onGetLoginInfoCompletedDelegate;
        private BeginOperationDelegate onBeginGetLocationsDelegate;
        private EndOperationDelegate onEndGetLocationsDelegate;
        private SendOrPostCallback onGetLocationsCompletedDelegate;
        private BeginOperationDelegate onBeginGetUserLocationsDelegate;
        private EndOperationDelegate onEndGetUserLocationsDelegate;
        private SendOrPostCallback onGetUserLocationsCompletedDelegate;
        private BeginOperationDelegate onBeginGetHierarchyLocationsDelegate;
        private EndOperationDelegate onEndGetHierarchyLocationsDelegate;
        private SendOrPostCallback onGetHierarchyLocationsCompletedDelegate;
        private BeginOperationDelegate onBeginGetQuestionLocationsDelegate;
        private EndOperationDelegate onEndGetQuestionLocationsDelegate;
        private SendOrPostCallback onGetQuestionLocationsCompletedDelegate;
        private BeginOperationDelegate onBeginGetAllLocationUsersForRoleDelegate;
        private EndOperationDelegate onEndGetAllLocationUsersForRoleDelegate;
        private SendOrPostCallback onGetAllLocationUsersForRoleCompletedDelegate;
        private BeginOperationDelegate onBeginGetLocactionStatusDelegate;
        private EndOperationDelegate onEndGetLocactionStatusDelegate;
        private SendOrPostCallback onGetLocactionStatusCompletedDelegate;
        private BeginOperationDelegate onBeginUploadDataDelegate;
        private EndOperationDelegate onEndUploadDataDelegate;
        private SendOrPostCallback onUploadDataCompletedDelegate;
        private BeginOperationDelegate onBeginUploadSurveyDataDelegate;
        private EndOperationDelegate onEndUploadSurveyDataDelegate;
        private SendOrPostCallback onUploadSurveyDataCompletedDelegate;
        private BeginOperationDelegate onBeginUploadObservationalDataDelegate;
        private EndOperationDelegate onEndUploadObservationalDataDelegate;
        private SendOrPostCallback onUploadObservationalDataCompletedDelegate;
        private BeginOperationDelegate onBeginDownloadDataDelegate;
        private EndOperationDelegate onEndDownloadDataDelegate;
        private SendOrPostCallback onDownloadDataCompletedDelegate;
        private BeginOperationDelegate onBeginD_ICCompletedLocationDelegate;
        private EndOperationDelegate onEndD_ICCompletedLocationDelegate;
        private SendOrPostCallback onD_ICCompletedLocationCompletedDelegate;
        private BeginOperationDelegate onBeginGetAnswersDelegate;
        private EndOperationDelegate onEndGetAnswersDelegate;
        private SendOrPostCallback onGetAnswersCompletedDelegate;
        private BeginOperationDelegate onBeginOpenDelegate;
        private EndOperationDelegate onEndOpenDelegate;
        private SendOrPostCallback onOpenCompletedDelegate;
        private BeginOperationDelegate onBeginCloseDelegate;
        private EndOperationDelegate onEndCloseDelegate;
        private SendOrPostCallback onCloseCompletedDelegate;
        private BeginOperationDelegate onBeginRegisterUserDelegate;
        private EndOperationDelegate onEndRegisterUserDelegate;
        private SendOrPostCallback onRegisterUserCompletedDelegate;

        public InfectionControlClient()
        {
        }

        public InfectionControlClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        public InfectionControlClient(string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public InfectionControlClient(string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public InfectionControlClient(Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        public System.Net.CookieContainer CookieContainer
        {
            get
            {
                IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<IHttpCookieContainerManager>();
                if (httpCookieContainerManager != null)
                {
                    return httpCookieContainerManager.CookieContainer;
                }
                return null;
            }
            set
            {
                IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<IHttpCookieContainerManager>();
                if (httpCookieContainerManager != null)
                {
                    httpCookieContainerManager.CookieContainer = value;
                }
                else
                {
                    throw new InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an HttpCookieContainerBindingElement.");
                }
            }
        }

        public event EventHandler<GetHierarchiesAndTreeCompletedEventArgs> GetHierarchiesAndTreeCompleted;
        public event EventHandler<GetQuestionsCompletedEventArgs> GetQuestionsCompleted;
        public event EventHandler<GetOptionsCompletedEventArgs> GetOptionsCompleted;
        public event EventHandler<GetQuestionMappingsCompletedEventArgs> GetQuestionMappingsCompleted;
        public event EventHandler<GetDefaultActionsCompletedEventArgs> GetDefaultActionsCompleted;
        public event EventHandler<GetColorThresholdsCompletedEventArgs> GetColorThresholdsCompleted;
        public event EventHandler<GetQuestionTypesCompletedEventArgs> GetQuestionTypesCompleted;
        public event EventHandler<GetObservationPersonsCompletedEventArgs> GetObservationPersonsCompleted;
        public event EventHandler<GetFieldsCompletedEventArgs> GetFieldsCompleted;
        public event EventHandler<GetFieldValuesCompletedEventArgs> GetFieldValuesCompleted;
        public event EventHandler<GetEntryPeriodsCompletedEventArgs> GetEntryPeriodsCompleted;
        public event EventHandler<GetFrequenciesCompletedEventArgs> GetFrequenciesCompleted;
        public event EventHandler<GetLoginInfoCompletedEventArgs> GetLoginInfoCompleted;
        public event EventHandler<GetLocationsCompletedEventArgs> GetLocationsCompleted;
        public event EventHandler<GetUserLocationsCompletedEventArgs> GetUserLocationsCompleted;
        public event EventHandler<GetHierarchyLocationsCompletedEventArgs> GetHierarchyLocationsCompleted;
        public event EventHandler<GetQuestionLocationsCompletedEventArgs> GetQuestionLocationsCompleted;
        public event EventHandler<GetAllLocationUsersForRoleCompletedEventArgs> GetAllLocationUsersForRoleCompleted;
        public event EventHandler<GetLocactionStatusCompletedEventArgs> GetLocactionStatusCompleted;
        public event EventHandler<UploadDataCompletedEventArgs> UploadDataCompleted;
        public event EventHandler<UploadSurveyDataCompletedEventArgs> UploadSurveyDataCompleted;
        public event EventHandler<UploadObservationalDataCompletedEventArgs> UploadObservationalDataCompleted;
        public event EventHandler<DownloadDataCompletedEventArgs> DownloadDataCompleted;
        public event EventHandler<D_ICCompletedLocationCompletedEventArgs> D_ICCompletedLocationCompleted;
        public event EventHandler<GetAnswersCompletedEventArgs> GetAnswersCompleted;
        public event EventHandler<AsyncCompletedEventArgs> OpenCompleted;
        public event EventHandler<AsyncCompletedEventArgs> CloseCompleted;
        public event EventHandler<RegisterUserCompletedEventArgs> RegisterUserCompleted;

        // GetHierarchiesAndTree

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        IAsyncResult IInfectionControl.BeginGetHierarchiesAndTree(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetHierarchiesAndTree(hierarchyTypeIds, hierarchyActiveType, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        Hierarchy[] IInfectionControl.EndGetHierarchiesAndTree(IAsyncResult result)
        {
            return base.Channel.EndGetHierarchiesAndTree(result);
        }

        private IAsyncResult OnBeginGetHierarchiesAndTree(object[] inValues, AsyncCallback callback, object asyncState)
        {
            long[] hierarchyTypeIds = (long[])inValues[0];
            ActiveType hierarchyActiveType = (ActiveType)inValues[1];
            return ((IInfectionControl)this).BeginGetHierarchiesAndTree(hierarchyTypeIds, hierarchyActiveType, callback, asyncState);
        }

        private object[] OnEndGetHierarchiesAndTree(IAsyncResult result)
        {
            Hierarchy[] retVal = ((IInfectionControl)this).EndGetHierarchiesAndTree(result);
            return new object[] { retVal };
        }

        private void OnGetHierarchiesAndTreeCompleted(object state)
        {
            if (this.GetHierarchiesAndTreeCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                this.GetHierarchiesAndTreeCompleted(this, new GetHierarchiesAndTreeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetHierarchiesAndTreeAsync(long[] hierarchyTypeIds, ActiveType hierarchyActiveType)
        {
            this.GetHierarchiesAndTreeAsync(hierarchyTypeIds, hierarchyActiveType, null);
        }

        public void GetHierarchiesAndTreeAsync(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, object userState)
        {
            if (this.onBeginGetHierarchiesAndTreeDelegate == null)
            {
                this.onBeginGetHierarchiesAndTreeDelegate = new BeginOperationDelegate(this.OnBeginGetHierarchiesAndTree);
            }
            if (this.onEndGetHierarchiesAndTreeDelegate == null)
            {
                this.onEndGetHierarchiesAndTreeDelegate = new EndOperationDelegate(this.OnEndGetHierarchiesAndTree);
            }
            if (this.onGetHierarchiesAndTreeCompletedDelegate == null)
            {
                this.onGetHierarchiesAndTreeCompletedDelegate = new SendOrPostCallback(this.OnGetHierarchiesAndTreeCompleted);
            }
            base.InvokeAsync(this.onBeginGetHierarchiesAndTreeDelegate, new object[] { hierarchyTypeIds, hierarchyActiveType }, this.onEndGetHierarchiesAndTreeDelegate, this.onGetHierarchiesAndTreeCompletedDelegate, userState);
        }

        // GetQuestions

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        IAsyncResult IInfectionControl.BeginGetQuestions(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetQuestions(hierarchyTypeIds, hierarchyActiveType, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        InfectionControl_Question[] IInfectionControl.EndGetQuestions(IAsyncResult result)
        {
            return base.Channel.EndGetQuestions(result);
        }

        private IAsyncResult OnBeginGetQuestions(object[] inValues, AsyncCallback callback, object asyncState)
        {
            long[] hierarchyTypeIds = (long[])inValues[0];
            ActiveType hierarchyActiveType = (ActiveType)inValues[1];
            return ((IInfectionControl)this).BeginGetQuestions(hierarchyTypeIds, hierarchyActiveType, callback, asyncState);
        }

        private object[] OnEndGetQuestions(IAsyncResult result)
        {
            InfectionControl_Question[] retVal = ((IInfectionControl)this).EndGetQuestions(result);
            return new object[] { retVal };
        }

        private void OnGetQuestionsCompleted(object state)
        {
            if (this.GetQuestionsCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                this.GetQuestionsCompleted(this, new GetQuestionsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetQuestionsAsync(long[] hierarchyTypeIds, ActiveType hierarchyActiveType)
        {
            this.GetQuestionsAsync(hierarchyTypeIds, hierarchyActiveType, null);
        }

        public void GetQuestionsAsync(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, object userState)
        {
            if (this.onBeginGetQuestionsDelegate == null)
            {
                this.onBeginGetQuestionsDelegate = new BeginOperationDelegate(this.OnBeginGetQuestions);
            }
            if (this.onEndGetQuestionsDelegate == null)
            {
                this.onEndGetQuestionsDelegate = new EndOperationDelegate(this.OnEndGetQuestions);
            }
            if (this.onGetQuestionsCompletedDelegate == null)
            {
                this.onGetQuestionsCompletedDelegate = new SendOrPostCallback(this.OnGetQuestionsCompleted);
            }
            base.InvokeAsync(this.onBeginGetQuestionsDelegate, new object[] { hierarchyTypeIds, hierarchyActiveType }, this.onEndGetQuestionsDelegate, this.onGetQuestionsCompletedDelegate, userState);
        }

        // GetOptions

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        IAsyncResult IInfectionControl.BeginGetOptions(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetOptions(hierarchyTypeIds, hierarchyActiveType, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        InfectionControl_Option[] IInfectionControl.EndGetOptions(IAsyncResult result)
        {
            return base.Channel.EndGetOptions(result);
        }

        private IAsyncResult OnBeginGetOptions(object[] inValues, AsyncCallback callback, object asyncState)
        {
            long[] hierarchyTypeIds = (long[])inValues[0];
            ActiveType hierarchyActiveType = (ActiveType)inValues[1];
            return ((IInfectionControl)this).BeginGetOptions(hierarchyTypeIds, hierarchyActiveType, callback, asyncState);
        }

        private object[] OnEndGetOptions(IAsyncResult result)
        {
            InfectionControl_Option[] retVal = ((IInfectionControl)this).EndGetOptions(result);
            return new object[] { retVal };
        }

        private void OnGetOptionsCompleted(object state)
        {
            if (this.GetOptionsCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                this.GetOptionsCompleted(this, new GetOptionsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetOptionsAsync(long[] hierarchyTypeIds, ActiveType hierarchyActiveType)
        {
            this.GetOptionsAsync(hierarchyTypeIds, hierarchyActiveType, null);
        }

        public void GetOptionsAsync(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, object userState)
        {
            if (this.onBeginGetOptionsDelegate == null)
            {
                this.onBeginGetOptionsDelegate = new BeginOperationDelegate(this.OnBeginGetOptions);
            }
            if (this.onEndGetOptionsDelegate == null)
            {
                this.onEndGetOptionsDelegate = new EndOperationDelegate(this.OnEndGetOptions);
            }
            if (this.onGetOptionsCompletedDelegate == null)
            {
                this.onGetOptionsCompletedDelegate = new SendOrPostCallback(this.OnGetOptionsCompleted);
            }
            base.InvokeAsync(this.onBeginGetOptionsDelegate, new object[] { hierarchyTypeIds, hierarchyActiveType }, this.onEndGetOptionsDelegate, this.onGetOptionsCompletedDelegate, userState);
        }

        // GetQuestionMappings

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        IAsyncResult IInfectionControl.BeginGetQuestionMappings(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetQuestionMappings(hierarchyTypeIds, hierarchyActiveType, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        InfectionControl_QuestionMapping[] IInfectionControl.EndGetQuestionMappings(IAsyncResult result)
        {
            return base.Channel.EndGetQuestionMappings(result);
        }

        private IAsyncResult OnBeginGetQuestionMappings(object[] inValues, AsyncCallback callback, object asyncState)
        {
            long[] hierarchyTypeIds = (long[])inValues[0];
            ActiveType hierarchyActiveType = (ActiveType)inValues[1];
            return ((IInfectionControl)this).BeginGetQuestionMappings(hierarchyTypeIds, hierarchyActiveType, callback, asyncState);
        }

        private object[] OnEndGetQuestionMappings(IAsyncResult result)
        {
            InfectionControl_QuestionMapping[] retVal = ((IInfectionControl)this).EndGetQuestionMappings(result);
            return new object[] { retVal };
        }

        private void OnGetQuestionMappingsCompleted(object state)
        {
            if (this.GetQuestionMappingsCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                this.GetQuestionMappingsCompleted(this, new GetQuestionMappingsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetQuestionMappingsAsync(long[] hierarchyTypeIds, ActiveType hierarchyActiveType)
        {
            this.GetQuestionMappingsAsync(hierarchyTypeIds, hierarchyActiveType, null);
        }

        public void GetQuestionMappingsAsync(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, object userState)
        {
            if (this.onBeginGetQuestionMappingsDelegate == null)
            {
                this.onBeginGetQuestionMappingsDelegate = new BeginOperationDelegate(this.OnBeginGetQuestionMappings);
            }
            if (this.onEndGetQuestionMappingsDelegate == null)
            {
                this.onEndGetQuestionMappingsDelegate = new EndOperationDelegate(this.OnEndGetQuestionMappings);
            }
            if (this.onGetQuestionMappingsCompletedDelegate == null)
            {
                this.onGetQuestionMappingsCompletedDelegate = new SendOrPostCallback(this.OnGetQuestionMappingsCompleted);
            }
            base.InvokeAsync(this.onBeginGetQuestionMappingsDelegate, new object[] { hierarchyTypeIds, hierarchyActiveType }, this.onEndGetQuestionMappingsDelegate, this.onGetQuestionMappingsCompletedDelegate, userState);
        }

        // GetDefaultActions

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        IAsyncResult IInfectionControl.BeginGetDefaultActions(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetDefaultActions(hierarchyTypeIds, hierarchyActiveType, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        InfectionControl_DefaultAction[] IInfectionControl.EndGetDefaultActions(IAsyncResult result)
        {
            return base.Channel.EndGetDefaultActions(result);
        }

        private IAsyncResult OnBeginGetDefaultActions(object[] inValues, AsyncCallback callback, object asyncState)
        {
            long[] hierarchyTypeIds = (long[])inValues[0];
            ActiveType hierarchyActiveType = (ActiveType)inValues[1];
            return ((IInfectionControl)this).BeginGetDefaultActions(hierarchyTypeIds, hierarchyActiveType, callback, asyncState);
        }

        private object[] OnEndGetDefaultActions(IAsyncResult result)
        {
            InfectionControl_DefaultAction[] retVal = ((IInfectionControl)this).EndGetDefaultActions(result);
            return new object[] { retVal };
        }

        private void OnGetDefaultActionsCompleted(object state)
        {
            if (this.GetDefaultActionsCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                this.GetDefaultActionsCompleted(this, new GetDefaultActionsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetDefaultActionsAsync(long[] hierarchyTypeIds, ActiveType hierarchyActiveType)
        {
            this.GetDefaultActionsAsync(hierarchyTypeIds, hierarchyActiveType, null);
        }

        public void GetDefaultActionsAsync(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, object userState)
        {
            if (this.onBeginGetDefaultActionsDelegate == null)
            {
                this.onBeginGetDefaultActionsDelegate = new BeginOperationDelegate(this.OnBeginGetDefaultActions);
            }
            if (this.onEndGetDefaultActionsDelegate == null)
            {
                this.onEndGetDefaultActionsDelegate = new EndOperationDelegate(this.OnEndGetDefaultActions);
            }
            if (this.onGetDefaultActionsCompletedDelegate == null)
            {
                this.onGetDefaultActionsCompletedDelegate = new SendOrPostCallback(this.OnGetDefaultActionsCompleted);
            }
            base.InvokeAsync(this.onBeginGetDefaultActionsDelegate, new object[] { hierarchyTypeIds, hierarchyActiveType }, this.onEndGetDefaultActionsDelegate, this.onGetDefaultActionsCompletedDelegate, userState);
        }

        // GetColorThresholds

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        IAsyncResult IInfectionControl.BeginGetColorThresholds(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetColorThresholds(hierarchyTypeIds, hierarchyActiveType, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        InfectionControl_ColorThresholds[] IInfectionControl.EndGetColorThresholds(IAsyncResult result)
        {
            return base.Channel.EndGetColorThresholds(result);
        }

        private IAsyncResult OnBeginGetColorThresholds(object[] inValues, AsyncCallback callback, object asyncState)
        {
            long[] hierarchyTypeIds = (long[])inValues[0];
            ActiveType hierarchyActiveType = (ActiveType)inValues[1];
            return ((IInfectionControl)this).BeginGetColorThresholds(hierarchyTypeIds, hierarchyActiveType, callback, asyncState);
        }

        private object[] OnEndGetColorThresholds(IAsyncResult result)
        {
            InfectionControl_ColorThresholds[] retVal = ((IInfectionControl)this).EndGetColorThresholds(result);
            return new object[] { retVal };
        }

        private void OnGetColorThresholdsCompleted(object state)
        {
            if (this.GetColorThresholdsCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                this.GetColorThresholdsCompleted(this, new GetColorThresholdsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetColorThresholdsAsync(long[] hierarchyTypeIds, ActiveType hierarchyActiveType)
        {
            this.GetColorThresholdsAsync(hierarchyTypeIds, hierarchyActiveType, null);
        }

        public void GetColorThresholdsAsync(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, object userState)
        {
            if (this.onBeginGetColorThresholdsDelegate == null)
            {
                this.onBeginGetColorThresholdsDelegate = new BeginOperationDelegate(this.OnBeginGetColorThresholds);
            }
            if (this.onEndGetColorThresholdsDelegate == null)
            {
                this.onEndGetColorThresholdsDelegate = new EndOperationDelegate(this.OnEndGetColorThresholds);
            }
            if (this.onGetColorThresholdsCompletedDelegate == null)
            {
                this.onGetColorThresholdsCompletedDelegate = new SendOrPostCallback(this.OnGetColorThresholdsCompleted);
            }
            base.InvokeAsync(this.onBeginGetColorThresholdsDelegate, new object[] { hierarchyTypeIds, hierarchyActiveType }, this.onEndGetColorThresholdsDelegate, this.onGetColorThresholdsCompletedDelegate, userState);
        }

        // GetQuestionTypes

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        IAsyncResult IInfectionControl.BeginGetQuestionTypes(AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetQuestionTypes(callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        InfectionControl_QuestionType[] IInfectionControl.EndGetQuestionTypes(IAsyncResult result)
        {
            return base.Channel.EndGetQuestionTypes(result);
        }

        private IAsyncResult OnBeginGetQuestionTypes(object[] inValues, AsyncCallback callback, object asyncState)
        {
            return ((IInfectionControl)this).BeginGetQuestionTypes(callback, asyncState);
        }

        private object[] OnEndGetQuestionTypes(IAsyncResult result)
        {
            InfectionControl_QuestionType[] retVal = ((IInfectionControl)this).EndGetQuestionTypes(result);
            return new object[] { retVal };
        }

        private void OnGetQuestionTypesCompleted(object state)
        {
            if (this.GetQuestionTypesCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                this.GetQuestionTypesCompleted(this, new GetQuestionTypesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetQuestionTypesAsync()
        {
            this.GetQuestionTypesAsync(null);
        }

        public void GetQuestionTypesAsync(object userState)
        {
            if (this.onBeginGetQuestionTypesDelegate == null)
            {
                this.onBeginGetQuestionTypesDelegate = new BeginOperationDelegate(this.OnBeginGetQuestionTypes);
            }
            if (this.onEndGetQuestionTypesDelegate == null)
            {
                this.onEndGetQuestionTypesDelegate = new EndOperationDelegate(this.OnEndGetQuestionTypes);
            }
            if (this.onGetQuestionTypesCompletedDelegate == null)
            {
                this.onGetQuestionTypesCompletedDelegate = new SendOrPostCallback(this.OnGetQuestionTypesCompleted);
            }
            base.InvokeAsync(this.onBeginGetQuestionTypesDelegate, null, this.onEndGetQuestionTypesDelegate, this.onGetQuestionTypesCompletedDelegate, userState);
        }

        // GetObservationPersons

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        IAsyncResult IInfectionControl.BeginGetObservationPersons(AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetObservationPersons(callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        InfectionControl_ObservationPerson[] IInfectionControl.EndGetObservationPersons(IAsyncResult result)
        {
            return base.Channel.EndGetObservationPersons(result);
        }

        private IAsyncResult OnBeginGetObservationPersons(object[] inValues, AsyncCallback callback, object asyncState)
        {
            return ((IInfectionControl)this).BeginGetObservationPersons(callback, asyncState);
        }

        private object[] OnEndGetObservationPersons(IAsyncResult result)
        {
            InfectionControl_ObservationPerson[] retVal = ((IInfectionControl)this).EndGetObservationPersons(result);
            return new object[] { retVal };
        }

        private void OnGetObservationPersonsCompleted(object state)
        {
            if (this.GetObservationPersonsCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                this.GetObservationPersonsCompleted(this, new GetObservationPersonsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetObservationPersonsAsync()
        {
            this.GetObservationPersonsAsync(null);
        }

        public void GetObservationPersonsAsync(object userState)
        {
            if (this.onBeginGetObservationPersonsDelegate == null)
            {
                this.onBeginGetObservationPersonsDelegate = new BeginOperationDelegate(this.OnBeginGetObservationPersons);
            }
            if (this.onEndGetObservationPersonsDelegate == null)
            {
                this.onEndGetObservationPersonsDelegate = new EndOperationDelegate(this.OnEndGetObservationPersons);
            }
            if (this.onGetObservationPersonsCompletedDelegate == null)
            {
                this.onGetObservationPersonsCompletedDelegate = new SendOrPostCallback(this.OnGetObservationPersonsCompleted);
            }
            base.InvokeAsync(this.onBeginGetObservationPersonsDelegate, null, this.onEndGetObservationPersonsDelegate, this.onGetObservationPersonsCompletedDelegate, userState);
        }

        // GetFields

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        IAsyncResult IInfectionControl.BeginGetFields(AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetFields(callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        InfectionControl_Field[] IInfectionControl.EndGetFields(IAsyncResult result)
        {
            return base.Channel.EndGetFields(result);
        }

        private IAsyncResult OnBeginGetFields(object[] inValues, AsyncCallback callback, object asyncState)
        {
            return ((IInfectionControl)this).BeginGetFields(callback, asyncState);
        }

        private object[] OnEndGetFields(IAsyncResult result)
        {
            InfectionControl_Field[] retVal = ((IInfectionControl)this).EndGetFields(result);
            return new object[] { retVal };
        }

        private void OnGetFieldsCompleted(object state)
        {
            if (this.GetFieldsCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                this.GetFieldsCompleted(this, new GetFieldsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetFieldsAsync()
        {
            this.GetFieldsAsync(null);
        }

        public void GetFieldsAsync(object userState)
        {
            if (this.onBeginGetFieldsDelegate == null)
            {
                this.onBeginGetFieldsDelegate = new BeginOperationDelegate(this.OnBeginGetFields);
            }
            if (this.onEndGetFieldsDelegate == null)
            {
                this.onEndGetFieldsDelegate = new EndOperationDelegate(this.OnEndGetFields);
            }
            if (this.onGetFieldsCompletedDelegate == null)
            {
                this.onGetFieldsCompletedDelegate = new SendOrPostCallback(this.OnGetFieldsCompleted);
            }
            base.InvokeAsync(this.onBeginGetFieldsDelegate, null, this.onEndGetFieldsDelegate, this.onGetFieldsCompletedDelegate, userState);
        }

        // GetFieldValues

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        IAsyncResult IInfectionControl.BeginGetFieldValues(AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetFieldValues(callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        InfectionControl_FieldValue[] IInfectionControl.EndGetFieldValues(IAsyncResult result)
        {
            return base.Channel.EndGetFieldValues(result);
        }

        private IAsyncResult OnBeginGetFieldValues(object[] inValues, AsyncCallback callback, object asyncState)
        {
            return ((IInfectionControl)this).BeginGetFieldValues(callback, asyncState);
        }

        private object[] OnEndGetFieldValues(IAsyncResult result)
        {
            InfectionControl_FieldValue[] retVal = ((IInfectionControl)this).EndGetFieldValues(result);
            return new object[] { retVal };
        }

        private void OnGetFieldValuesCompleted(object state)
        {
            if (this.GetFieldValuesCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                this.GetFieldValuesCompleted(this, new GetFieldValuesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetFieldValuesAsync()
        {
            this.GetFieldValuesAsync(null);
        }

        public void GetFieldValuesAsync(object userState)
        {
            if (this.onBeginGetFieldValuesDelegate == null)
            {
                this.onBeginGetFieldValuesDelegate = new BeginOperationDelegate(this.OnBeginGetFieldValues);
            }
            if (this.onEndGetFieldValuesDelegate == null)
            {
                this.onEndGetFieldValuesDelegate = new EndOperationDelegate(this.OnEndGetFieldValues);
            }
            if (this.onGetFieldValuesCompletedDelegate == null)
            {
                this.onGetFieldValuesCompletedDelegate = new SendOrPostCallback(this.OnGetFieldValuesCompleted);
            }
            base.InvokeAsync(this.onBeginGetFieldValuesDelegate, null, this.onEndGetFieldValuesDelegate, this.onGetFieldValuesCompletedDelegate, userState);
        }

        // GetEntryPeriods

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        IAsyncResult IInfectionControl.BeginGetEntryPeriods(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, bool includeFuturePeriods, bool includeAdHoc, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetEntryPeriods(hierarchyTypeIds, hierarchyActiveType, includeFuturePeriods, includeAdHoc, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        InfectionControl_EntryPeriod[] IInfectionControl.EndGetEntryPeriods(IAsyncResult result)
        {
            return base.Channel.EndGetEntryPeriods(result);
        }

        private IAsyncResult OnBeginGetEntryPeriods(object[] inValues, AsyncCallback callback, object asyncState)
        {
            long[] hierarchyTypeIds = (long[])inValues[0];
            ActiveType hierarchyActiveType = (ActiveType)inValues[1];
            bool includeFuturePeriods = (bool)inValues[2];
            bool includeAdHoc = (bool)inValues[3];
            return ((IInfectionControl)this).BeginGetEntryPeriods(hierarchyTypeIds, hierarchyActiveType, includeFuturePeriods, includeAdHoc, callback, asyncState);
        }

        private object[] OnEndGetEntryPeriods(IAsyncResult result)
        {
            InfectionControl_EntryPeriod[] retVal = ((IInfectionControl)this).EndGetEntryPeriods(result);
            return new object[] { retVal };
        }

        private void OnGetEntryPeriodsCompleted(object state)
        {
            if (this.GetEntryPeriodsCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                this.GetEntryPeriodsCompleted(this, new GetEntryPeriodsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetEntryPeriodsAsync(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, bool includeFuturePeriods, bool includeAdHoc)
        {
            this.GetEntryPeriodsAsync(hierarchyTypeIds, hierarchyActiveType, includeFuturePeriods, includeAdHoc, null);
        }

        public void GetEntryPeriodsAsync(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, bool includeFuturePeriods, bool includeAdHoc, object userState)
        {
            if (this.onBeginGetEntryPeriodsDelegate == null)
            {
                this.onBeginGetEntryPeriodsDelegate = new BeginOperationDelegate(this.OnBeginGetEntryPeriods);
            }
            if (this.onEndGetEntryPeriodsDelegate == null)
            {
                this.onEndGetEntryPeriodsDelegate = new EndOperationDelegate(this.OnEndGetEntryPeriods);
            }
            if (this.onGetEntryPeriodsCompletedDelegate == null)
            {
                this.onGetEntryPeriodsCompletedDelegate = new SendOrPostCallback(this.OnGetEntryPeriodsCompleted);
            }
            base.InvokeAsync(this.onBeginGetEntryPeriodsDelegate, new object[] { hierarchyTypeIds, hierarchyActiveType, includeFuturePeriods, includeAdHoc }, this.onEndGetEntryPeriodsDelegate, this.onGetEntryPeriodsCompletedDelegate, userState);
        }

        // GetFrequencies

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        IAsyncResult IInfectionControl.BeginGetFrequencies(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetFrequencies(hierarchyTypeIds, hierarchyActiveType, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        InfectionControl_Frequency[] IInfectionControl.EndGetFrequencies(IAsyncResult result)
        {
            return base.Channel.EndGetFrequencies(result);
        }

        private IAsyncResult OnBeginGetFrequencies(object[] inValues, AsyncCallback callback, object asyncState)
        {
            long[] hierarchyTypeIds = (long[])inValues[0];
            ActiveType hierarchyActiveType = (ActiveType)inValues[1];
            return ((IInfectionControl)this).BeginGetFrequencies(hierarchyTypeIds, hierarchyActiveType, callback, asyncState);
        }

        private object[] OnEndGetFrequencies(IAsyncResult result)
        {
            InfectionControl_Frequency[] retVal = ((IInfectionControl)this).EndGetFrequencies(result);
            return new object[] { retVal };
        }

        private void OnGetFrequenciesCompleted(object state)
        {
            if (this.GetFrequenciesCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                this.GetFrequenciesCompleted(this, new GetFrequenciesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetFrequenciesAsync(long[] hierarchyTypeIds, ActiveType hierarchyActiveType)
        {
            this.GetFrequenciesAsync(hierarchyTypeIds, hierarchyActiveType, null);
        }

        public void GetFrequenciesAsync(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, object userState)
        {
            if (this.onBeginGetFrequenciesDelegate == null)
            {
                this.onBeginGetFrequenciesDelegate = new BeginOperationDelegate(this.OnBeginGetFrequencies);
            }
            if (this.onEndGetFrequenciesDelegate == null)
            {
                this.onEndGetFrequenciesDelegate = new EndOperationDelegate(this.OnEndGetFrequencies);
            }
            if (this.onGetFrequenciesCompletedDelegate == null)
            {
                this.onGetFrequenciesCompletedDelegate = new SendOrPostCallback(this.OnGetFrequenciesCompleted);
            }
            base.InvokeAsync(this.onBeginGetFrequenciesDelegate, new object[] { hierarchyTypeIds, hierarchyActiveType }, this.onEndGetFrequenciesDelegate, this.onGetFrequenciesCompletedDelegate, userState);
        }

        // RegisterUser

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        IAsyncResult IInfectionControl.BeginRegisterUser(string FirstName, string LastName, string email, string username, string password, DemoType demoType, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginRegisterUser(FirstName, LastName, email, username, password, demoType, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        InfectionControl_DemoUserRegistration IInfectionControl.EndRegisterUser(IAsyncResult result)
        {
            return base.Channel.EndRegisterUser(result);
        }

        private IAsyncResult OnBeginRegisterUser(object[] inValues, AsyncCallback callback, object asyncState)
        {
            string firstName = (string)inValues[0];
            string lastName = (string)inValues[1];
            string email = (string)inValues[2];
            string username = (string)inValues[3];
            string password = (string)inValues[4];
            DemoType demoType = (DemoType)inValues[5];
            return ((IInfectionControl)this).BeginRegisterUser(firstName, lastName, email, username, password, demoType, callback, asyncState);
        }

        private object[] OnEndRegisterUser(IAsyncResult result)
        {
            InfectionControl_DemoUserRegistration retVal = ((IInfectionControl)this).EndRegisterUser(result);
            return new object[] { retVal };
        }

        private void OnRegisterUserCompleted(object state)
        {
            if (this.RegisterUserCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                this.RegisterUserCompleted(this, new RegisterUserCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void RegisterUserAsync(string FirstName, string LastName, string email, string username, string password, DemoType demoType)
        {
            this.RegisterUserAsync(FirstName, LastName, email, username, password, demoType, null);
        }

        public void RegisterUserAsync(string FirstName, string LastName, string email, string username, string password, DemoType demoType, object userState)
        {
            if (this.onBeginRegisterUserDelegate == null)
            {
                this.onBeginRegisterUserDelegate = new BeginOperationDelegate(this.OnBeginRegisterUser);
            }
            if (this.onEndRegisterUserDelegate == null)
            {
                this.onEndRegisterUserDelegate = new EndOperationDelegate(this.OnEndRegisterUser);
            }
            if (this.onRegisterUserCompletedDelegate == null)
            {
                this.onRegisterUserCompletedDelegate = new SendOrPostCallback(this.OnRegisterUserCompleted);
            }
            base.InvokeAsync(this.onBeginRegisterUserDelegate, new object[] { FirstName, LastName, email, username, password, demoType }, this.onEndRegisterUserDelegate, this.onRegisterUserCompletedDelegate, userState);
        }

        // GetLoginInfo

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        IAsyncResult IInfectionControl.BeginGetLoginInfo(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetLoginInfo(hierarchyTypeIds, hierarchyActiveType, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        InfectionControl_UserLoginInfo[] IInfectionControl.EndGetLoginInfo(IAsyncResult result)
        {
            return base.Channel.EndGetLoginInfo(result);
        }

        private IAsyncResult OnBeginGetLoginInfo(object[] inValues, AsyncCallback callback, object asyncState)
        {
            long[] hierarchyTypeIds = (long[])inValues[0];
            ActiveType hierarchyActiveType = (ActiveType)inValues[1];
            return ((IInfectionControl)this).BeginGetLoginInfo(hierarchyTypeIds, hierarchyActiveType, callback, asyncState);
        }

        private object[] OnEndGetLoginInfo(IAsyncResult result)
        {
            InfectionControl_UserLoginInfo[] retVal = ((IInfectionControl)this).EndGetLoginInfo(result);
            return new object[] { retVal };
        }

        private void OnGetLoginInfoCompleted(object state)
        {
            if (this.GetLoginInfoCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                this.GetLoginInfoCompleted(this, new GetLoginInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetLoginInfoAsync(long[] hierarchyTypeIds, ActiveType hierarchyActiveType)
        {
            this.GetLoginInfoAsync(hierarchyTypeIds, hierarchyActiveType, null);
        }

        public void GetLoginInfoAsync(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, object userState)
        {
            if (this.onBeginGetLoginInfoDelegate == null)
            {
                this.onBeginGetLoginInfoDelegate = new BeginOperationDelegate(this.OnBeginGetLoginInfo);
            }
            if (this.onEndGetLoginInfoDelegate == null)
            {
                this.onEndGetLoginInfoDelegate = new EndOperationDelegate(this.OnEndGetLoginInfo);
            }
            if (this.onGetLoginInfoCompletedDelegate == null)
            {
                this.onGetLoginInfoCompletedDelegate = new SendOrPostCallback(this.OnGetLoginInfoCompleted);
            }
            base.InvokeAsync(this.onBeginGetLoginInfoDelegate, new object[] { hierarchyTypeIds, hierarchyActiveType }, this.onEndGetLoginInfoDelegate, this.onGetLoginInfoCompletedDelegate, userState);
        }

        // GetLocations

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        IAsyncResult IInfectionControl.BeginGetLocations(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, LocationType upTolocType, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetLocations(hierarchyTypeIds, hierarchyActiveType, upTolocType, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        InfectionControl_Location[] IInfectionControl.EndGetLocations(IAsyncResult result)
        {
            return base.Channel.EndGetLocations(result);
        }

        private IAsyncResult OnBeginGetLocations(object[] inValues, AsyncCallback callback, object asyncState)
        {
            long[] hierarchyTypeIds = (long[])inValues[0];
            ActiveType hierarchyActiveType = (ActiveType)inValues[1];
            LocationType upTolocType = (LocationType)inValues[2];
            return ((IInfectionControl)this).BeginGetLocations(hierarchyTypeIds, hierarchyActiveType, upTolocType, callback, asyncState);
        }

        private object[] OnEndGetLocations(IAsyncResult result)
        {
            InfectionControl_Location[] retVal = ((IInfectionControl)this).EndGetLocations(result);
            return new object[] { retVal };
        }

        private void OnGetLocationsCompleted(object state)
        {
            if (this.GetLocationsCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                this.GetLocationsCompleted(this, new GetLocationsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetLocationsAsync(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, LocationType upTolocType)
        {
            this.GetLocationsAsync(hierarchyTypeIds, hierarchyActiveType, upTolocType, null);
        }

        public void GetLocationsAsync(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, LocationType upTolocType, object userState)
        {
            if (this.onBeginGetLocationsDelegate == null)
            {
                this.onBeginGetLocationsDelegate = new BeginOperationDelegate(this.OnBeginGetLocations);
            }
            if (this.onEndGetLocationsDelegate == null)
            {
                this.onEndGetLocationsDelegate = new EndOperationDelegate(this.OnEndGetLocations);
            }
            if (this.onGetLocationsCompletedDelegate == null)
            {
                this.onGetLocationsCompletedDelegate = new SendOrPostCallback(this.OnGetLocationsCompleted);
            }
            base.InvokeAsync(this.onBeginGetLocationsDelegate, new object[] { hierarchyTypeIds, hierarchyActiveType, upTolocType }, this.onEndGetLocationsDelegate, this.onGetLocationsCompletedDelegate, userState);
        }

        // GetUserLocations

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        IAsyncResult IInfectionControl.BeginGetUserLocations(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetUserLocations(hierarchyTypeIds, hierarchyActiveType, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        InfectionControl_UserLocation[] IInfectionControl.EndGetUserLocations(IAsyncResult result)
        {
            return base.Channel.EndGetUserLocations(result);
        }

        private IAsyncResult OnBeginGetUserLocations(object[] inValues, AsyncCallback callback, object asyncState)
        {
            long[] hierarchyTypeIds = (long[])inValues[0];
            ActiveType hierarchyActiveType = (ActiveType)inValues[1];
            return ((IInfectionControl)this).BeginGetUserLocations(hierarchyTypeIds, hierarchyActiveType, callback, asyncState);
        }

        private object[] OnEndGetUserLocations(IAsyncResult result)
        {
            InfectionControl_UserLocation[] retVal = ((IInfectionControl)this).EndGetUserLocations(result);
            return new object[] { retVal };
        }

        private void OnGetUserLocationsCompleted(object state)
        {
            if (this.GetUserLocationsCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                this.GetUserLocationsCompleted(this, new GetUserLocationsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetUserLocationsAsync(long[] hierarchyTypeIds, ActiveType hierarchyActiveType)
        {
            this.GetUserLocationsAsync(hierarchyTypeIds, hierarchyActiveType, null);
        }

        public void GetUserLocationsAsync(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, object userState)
        {
            if (this.onBeginGetUserLocationsDelegate == null)
            {
                this.onBeginGetUserLocationsDelegate = new BeginOperationDelegate(this.OnBeginGetUserLocations);
            }
            if (this.onEndGetUserLocationsDelegate == null)
            {
                this.onEndGetUserLocationsDelegate = new EndOperationDelegate(this.OnEndGetUserLocations);
            }
            if (this.onGetUserLocationsCompletedDelegate == null)
            {
                this.onGetUserLocationsCompletedDelegate = new SendOrPostCallback(this.OnGetUserLocationsCompleted);
            }
            base.InvokeAsync(this.onBeginGetUserLocationsDelegate, new object[] { hierarchyTypeIds, hierarchyActiveType }, this.onEndGetUserLocationsDelegate, this.onGetUserLocationsCompletedDelegate, userState);
        }

        // GetHierarchyLocations

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        IAsyncResult IInfectionControl.BeginGetHierarchyLocations(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetHierarchyLocations(hierarchyTypeIds, hierarchyActiveType, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        InfectionControl_HierarchyLocation[] IInfectionControl.EndGetHierarchyLocations(IAsyncResult result)
        {
            return base.Channel.EndGetHierarchyLocations(result);
        }

        private IAsyncResult OnBeginGetHierarchyLocations(object[] inValues, AsyncCallback callback, object asyncState)
        {
            long[] hierarchyTypeIds = (long[])inValues[0];
            ActiveType hierarchyActiveType = (ActiveType)inValues[1];
            return ((IInfectionControl)this).BeginGetHierarchyLocations(hierarchyTypeIds, hierarchyActiveType, callback, asyncState);
        }

        private object[] OnEndGetHierarchyLocations(IAsyncResult result)
        {
            InfectionControl_HierarchyLocation[] retVal = ((IInfectionControl)this).EndGetHierarchyLocations(result);
            return new object[] { retVal };
        }

        private void OnGetHierarchyLocationsCompleted(object state)
        {
            if (this.GetHierarchyLocationsCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                this.GetHierarchyLocationsCompleted(this, new GetHierarchyLocationsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetHierarchyLocationsAsync(long[] hierarchyTypeIds, ActiveType hierarchyActiveType)
        {
            this.GetHierarchyLocationsAsync(hierarchyTypeIds, hierarchyActiveType, null);
        }

        public void GetHierarchyLocationsAsync(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, object userState)
        {
            if (this.onBeginGetHierarchyLocationsDelegate == null)
            {
                this.onBeginGetHierarchyLocationsDelegate = new BeginOperationDelegate(this.OnBeginGetHierarchyLocations);
            }
            if (this.onEndGetHierarchyLocationsDelegate == null)
            {
                this.onEndGetHierarchyLocationsDelegate = new EndOperationDelegate(this.OnEndGetHierarchyLocations);
            }
            if (this.onGetHierarchyLocationsCompletedDelegate == null)
            {
                this.onGetHierarchyLocationsCompletedDelegate = new SendOrPostCallback(this.OnGetHierarchyLocationsCompleted);
            }
            base.InvokeAsync(this.onBeginGetHierarchyLocationsDelegate, new object[] { hierarchyTypeIds, hierarchyActiveType }, this.onEndGetHierarchyLocationsDelegate, this.onGetHierarchyLocationsCompletedDelegate, userState);
        }

        // GetQuestionLocations

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        IAsyncResult IInfectionControl.BeginGetQuestionLocations(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetQuestionLocations(hierarchyTypeIds, hierarchyActiveType, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        InfectionControl_QuestionLocation[] IInfectionControl.EndGetQuestionLocations(IAsyncResult result)
        {
            return base.Channel.EndGetQuestionLocations(result);
        }

        private IAsyncResult OnBeginGetQuestionLocations(object[] inValues, AsyncCallback callback, object asyncState)
        {
            long[] hierarchyTypeIds = (long[])inValues[0];
            ActiveType hierarchyActiveType = (ActiveType)inValues[1];
            return ((IInfectionControl)this).BeginGetQuestionLocations(hierarchyTypeIds, hierarchyActiveType, callback, asyncState);
        }

        private object[] OnEndGetQuestionLocations(IAsyncResult result)
        {
            InfectionControl_QuestionLocation[] retVal = ((IInfectionControl)this).EndGetQuestionLocations(result);
            return new object[] { retVal };
        }

        private void OnGetQuestionLocationsCompleted(object state)
        {
            if (this.GetQuestionLocationsCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                this.GetQuestionLocationsCompleted(this, new GetQuestionLocationsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetQuestionLocationsAsync(long[] hierarchyTypeIds, ActiveType hierarchyActiveType)
        {
            this.GetQuestionLocationsAsync(hierarchyTypeIds, hierarchyActiveType, null);
        }

        public void GetQuestionLocationsAsync(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, object userState)
        {
            if (this.onBeginGetQuestionLocationsDelegate == null)
            {
                this.onBeginGetQuestionLocationsDelegate = new BeginOperationDelegate(this.OnBeginGetQuestionLocations);
            }
            if (this.onEndGetQuestionLocationsDelegate == null)
            {
                this.onEndGetQuestionLocationsDelegate = new EndOperationDelegate(this.OnEndGetQuestionLocations);
            }
            if (this.onGetQuestionLocationsCompletedDelegate == null)
            {
                this.onGetQuestionLocationsCompletedDelegate = new SendOrPostCallback(this.OnGetQuestionLocationsCompleted);
            }
            base.InvokeAsync(this.onBeginGetQuestionLocationsDelegate, new object[] { hierarchyTypeIds, hierarchyActiveType }, this.onEndGetQuestionLocationsDelegate, this.onGetQuestionLocationsCompletedDelegate, userState);
        }

        // GetAllLocationUsersForRole

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        IAsyncResult IInfectionControl.BeginGetAllLocationUsersForRole(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, string roleName, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetAllLocationUsersForRole(hierarchyTypeIds, hierarchyActiveType, roleName, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        InfectionControl_LocUserRole[] IInfectionControl.EndGetAllLocationUsersForRole(IAsyncResult result)
        {
            return base.Channel.EndGetAllLocationUsersForRole(result);
        }

        private IAsyncResult OnBeginGetAllLocationUsersForRole(object[] inValues, AsyncCallback callback, object asyncState)
        {
            long[] hierarchyTypeIds = (long[])inValues[0];
            ActiveType hierarchyActiveType = (ActiveType)inValues[1];
            string roleName = (string)inValues[2];
            return ((IInfectionControl)this).BeginGetAllLocationUsersForRole(hierarchyTypeIds, hierarchyActiveType, roleName, callback, asyncState);
        }

        private object[] OnEndGetAllLocationUsersForRole(IAsyncResult result)
        {
            InfectionControl_LocUserRole[] retVal = ((IInfectionControl)this).EndGetAllLocationUsersForRole(result);
            return new object[] { retVal };
        }

        private void OnGetAllLocationUsersForRoleCompleted(object state)
        {
            if (this.GetAllLocationUsersForRoleCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                this.GetAllLocationUsersForRoleCompleted(this, new GetAllLocationUsersForRoleCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetAllLocationUsersForRoleAsync(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, string roleName)
        {
            this.GetAllLocationUsersForRoleAsync(hierarchyTypeIds, hierarchyActiveType, roleName, null);
        }

        public void GetAllLocationUsersForRoleAsync(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, string roleName, object userState)
        {
            if (this.onBeginGetAllLocationUsersForRoleDelegate == null)
            {
                this.onBeginGetAllLocationUsersForRoleDelegate = new BeginOperationDelegate(this.OnBeginGetAllLocationUsersForRole);
            }
            if (this.onEndGetAllLocationUsersForRoleDelegate == null)
            {
                this.onEndGetAllLocationUsersForRoleDelegate = new EndOperationDelegate(this.OnEndGetAllLocationUsersForRole);
            }
            if (this.onGetAllLocationUsersForRoleCompletedDelegate == null)
            {
                this.onGetAllLocationUsersForRoleCompletedDelegate = new SendOrPostCallback(this.OnGetAllLocationUsersForRoleCompleted);
            }
            base.InvokeAsync(this.onBeginGetAllLocationUsersForRoleDelegate, new object[] { hierarchyTypeIds, hierarchyActiveType, roleName }, this.onEndGetAllLocationUsersForRoleDelegate, this.onGetAllLocationUsersForRoleCompletedDelegate, userState);
        }

        // GetLocactionStatus

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        IAsyncResult IInfectionControl.BeginGetLocactionStatus(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetLocactionStatus(hierarchyTypeIds, hierarchyActiveType, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        LocationStatus[] IInfectionControl.EndGetLocactionStatus(IAsyncResult result)
        {
            return base.Channel.EndGetLocactionStatus(result);
        }

        private IAsyncResult OnBeginGetLocactionStatus(object[] inValues, AsyncCallback callback, object asyncState)
        {
            long[] hierarchyTypeIds = (long[])inValues[0];
            ActiveType hierarchyActiveType = (ActiveType)inValues[1];
            return ((IInfectionControl)this).BeginGetLocactionStatus(hierarchyTypeIds, hierarchyActiveType, callback, asyncState);
        }

        private object[] OnEndGetLocactionStatus(IAsyncResult result)
        {
            LocationStatus[] retVal = ((IInfectionControl)this).EndGetLocactionStatus(result);
            return new object[] { retVal };
        }

        private void OnGetLocactionStatusCompleted(object state)
        {
            if (this.GetLocactionStatusCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                this.GetLocactionStatusCompleted(this, new GetLocactionStatusCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetLocactionStatusAsync(long[] hierarchyTypeIds, ActiveType hierarchyActiveType)
        {
            this.GetLocactionStatusAsync(hierarchyTypeIds, hierarchyActiveType, null);
        }

        public void GetLocactionStatusAsync(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, object userState)
        {
            if (this.onBeginGetLocactionStatusDelegate == null)
            {
                this.onBeginGetLocactionStatusDelegate = new BeginOperationDelegate(this.OnBeginGetLocactionStatus);
            }
            if (this.onEndGetLocactionStatusDelegate == null)
            {
                this.onEndGetLocactionStatusDelegate = new EndOperationDelegate(this.OnEndGetLocactionStatus);
            }
            if (this.onGetLocactionStatusCompletedDelegate == null)
            {
                this.onGetLocactionStatusCompletedDelegate = new SendOrPostCallback(this.OnGetLocactionStatusCompleted);
            }
            base.InvokeAsync(this.onBeginGetLocactionStatusDelegate, new object[] { hierarchyTypeIds, hierarchyActiveType }, this.onEndGetLocactionStatusDelegate, this.onGetLocactionStatusCompletedDelegate, userState);
        }

        // UploadData

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        IAsyncResult IInfectionControl.BeginUploadData(InfectionControl_UploadData[] data, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginUploadData(data, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        ReturnResult[] IInfectionControl.EndUploadData(IAsyncResult result)
        {
            return base.Channel.EndUploadData(result);
        }

        private IAsyncResult OnBeginUploadData(object[] inValues, AsyncCallback callback, object asyncState)
        {
            InfectionControl_UploadData[] data = (InfectionControl_UploadData[])inValues[0];
            return ((IInfectionControl)this).BeginUploadData(data, callback, asyncState);
        }

        private object[] OnEndUploadData(IAsyncResult result)
        {
            ReturnResult[] retVal = ((IInfectionControl)this).EndUploadData(result);
            return new object[] { retVal };
        }

        private void OnUploadDataCompleted(object state)
        {
            if (this.UploadDataCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                this.UploadDataCompleted(this, new UploadDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void UploadDataAsync(InfectionControl_UploadData[] data)
        {
            this.UploadDataAsync(data, null);
        }

        public void UploadDataAsync(InfectionControl_UploadData[] data, object userState)
        {
            if (this.onBeginUploadDataDelegate == null)
            {
                this.onBeginUploadDataDelegate = new BeginOperationDelegate(this.OnBeginUploadData);
            }
            if (this.onEndUploadDataDelegate == null)
            {
                this.onEndUploadDataDelegate = new EndOperationDelegate(this.OnEndUploadData);
            }
            if (this.onUploadDataCompletedDelegate == null)
            {
                this.onUploadDataCompletedDelegate = new SendOrPostCallback(this.OnUploadDataCompleted);
            }
            base.InvokeAsync(this.onBeginUploadDataDelegate, new object[] { data }, this.onEndUploadDataDelegate, this.onUploadDataCompletedDelegate, userState);
        }

        // UploadSurveyData

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        IAsyncResult IInfectionControl.BeginUploadSurveyData(InfectionControl_UploadData[] data, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginUploadSurveyData(data, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        ReturnResult[] IInfectionControl.EndUploadSurveyData(IAsyncResult result)
        {
            return base.Channel.EndUploadSurveyData(result);
        }

        private IAsyncResult OnBeginUploadSurveyData(object[] inValues, AsyncCallback callback, object asyncState)
        {
            InfectionControl_UploadData[] data = (InfectionControl_UploadData[])inValues[0];
            return ((IInfectionControl)this).BeginUploadSurveyData(data, callback, asyncState);
        }

        private object[] OnEndUploadSurveyData(IAsyncResult result)
        {
            ReturnResult[] retVal = ((IInfectionControl)this).EndUploadSurveyData(result);
            return new object[] { retVal };
        }

        private void OnUploadSurveyDataCompleted(object state)
        {
            if (this.UploadSurveyDataCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                this.UploadSurveyDataCompleted(this, new UploadSurveyDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void UploadSurveyDataAsync(InfectionControl_UploadData[] data)
        {
            this.UploadSurveyDataAsync(data, null);
        }

        public void UploadSurveyDataAsync(InfectionControl_UploadData[] data, object userState)
        {
            if (this.onBeginUploadSurveyDataDelegate == null)
            {
                this.onBeginUploadSurveyDataDelegate = new BeginOperationDelegate(this.OnBeginUploadSurveyData);
            }
            if (this.onEndUploadSurveyDataDelegate == null)
            {
                this.onEndUploadSurveyDataDelegate = new EndOperationDelegate(this.OnEndUploadSurveyData);
            }
            if (this.onUploadSurveyDataCompletedDelegate == null)
            {
                this.onUploadSurveyDataCompletedDelegate = new SendOrPostCallback(this.OnUploadSurveyDataCompleted);
            }
            base.InvokeAsync(this.onBeginUploadSurveyDataDelegate, new object[] { data }, this.onEndUploadSurveyDataDelegate, this.onUploadSurveyDataCompletedDelegate, userState);
        }

        // UploadObservationalData

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        IAsyncResult IInfectionControl.BeginUploadObservationalData(InfectionControl_UploadData[] data, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginUploadObservationalData(data, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        ReturnResult[] IInfectionControl.EndUploadObservationalData(IAsyncResult result)
        {
            return base.Channel.EndUploadObservationalData(result);
        }

        private IAsyncResult OnBeginUploadObservationalData(object[] inValues, AsyncCallback callback, object asyncState)
        {
            InfectionControl_UploadData[] data = (InfectionControl_UploadData[])inValues[0];
            return ((IInfectionControl)this).BeginUploadObservationalData(data, callback, asyncState);
        }

        private object[] OnEndUploadObservationalData(IAsyncResult result)
        {
            ReturnResult[] retVal = ((IInfectionControl)this).EndUploadObservationalData(result);
            return new object[] { retVal };
        }

        private void OnUploadObservationalDataCompleted(object state)
        {
            if (this.UploadObservationalDataCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                this.UploadObservationalDataCompleted(this, new UploadObservationalDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void UploadObservationalDataAsync(InfectionControl_UploadData[] data)
        {
            this.UploadObservationalDataAsync(data, null);
        }

        public void UploadObservationalDataAsync(InfectionControl_UploadData[] data, object userState)
        {
            if (this.onBeginUploadObservationalDataDelegate == null)
            {
                this.onBeginUploadObservationalDataDelegate = new BeginOperationDelegate(this.OnBeginUploadObservationalData);
            }
            if (this.onEndUploadObservationalDataDelegate == null)
            {
                this.onEndUploadObservationalDataDelegate = new EndOperationDelegate(this.OnEndUploadObservationalData);
            }
            if (this.onUploadObservationalDataCompletedDelegate == null)
            {
                this.onUploadObservationalDataCompletedDelegate = new SendOrPostCallback(this.OnUploadObservationalDataCompleted);
            }
            base.InvokeAsync(this.onBeginUploadObservationalDataDelegate, new object[] { data }, this.onEndUploadObservationalDataDelegate, this.onUploadObservationalDataCompletedDelegate, userState);
        }

        // DownloadData

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        IAsyncResult IInfectionControl.BeginDownloadData(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginDownloadData(hierarchyTypeIds, hierarchyActiveType, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        byte[] IInfectionControl.EndDownloadData(IAsyncResult result)
        {
            return base.Channel.EndDownloadData(result);
        }

        private IAsyncResult OnBeginDownloadData(object[] inValues, AsyncCallback callback, object asyncState)
        {
            long[] hierarchyTypeIds = (long[])inValues[0];
            ActiveType hierarchyActiveType = (ActiveType)inValues[1];
            return ((IInfectionControl)this).BeginDownloadData(hierarchyTypeIds, hierarchyActiveType, callback, asyncState);
        }

        private object[] OnEndDownloadData(IAsyncResult result)
        {
            byte[] retVal = ((IInfectionControl)this).EndDownloadData(result);
            return new object[] { retVal };
        }

        private void OnDownloadDataCompleted(object state)
        {
            if (this.DownloadDataCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                this.DownloadDataCompleted(this, new DownloadDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void DownloadDataAsync(long[] hierarchyTypeIds, ActiveType hierarchyActiveType)
        {
            this.DownloadDataAsync(hierarchyTypeIds, hierarchyActiveType, null);
        }

        public void DownloadDataAsync(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, object userState)
        {
            if (this.onBeginDownloadDataDelegate == null)
            {
                this.onBeginDownloadDataDelegate = new BeginOperationDelegate(this.OnBeginDownloadData);
            }
            if (this.onEndDownloadDataDelegate == null)
            {
                this.onEndDownloadDataDelegate = new EndOperationDelegate(this.OnEndDownloadData);
            }
            if (this.onDownloadDataCompletedDelegate == null)
            {
                this.onDownloadDataCompletedDelegate = new SendOrPostCallback(this.OnDownloadDataCompleted);
            }
            base.InvokeAsync(this.onBeginDownloadDataDelegate, new object[] { hierarchyTypeIds, hierarchyActiveType }, this.onEndDownloadDataDelegate, this.onDownloadDataCompletedDelegate, userState);
        }

        // D_ICCompletedLocation

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        IAsyncResult IInfectionControl.BeginD_ICCompletedLocation(AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginD_ICCompletedLocation(callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        InfectionControl_CompletedLocation IInfectionControl.EndD_ICCompletedLocation(IAsyncResult result)
        {
            return base.Channel.EndD_ICCompletedLocation(result);
        }

        private IAsyncResult OnBeginD_ICCompletedLocation(object[] inValues, AsyncCallback callback, object asyncState)
        {
            return ((IInfectionControl)this).BeginD_ICCompletedLocation(callback, asyncState);
        }

        private object[] OnEndD_ICCompletedLocation(IAsyncResult result)
        {
            InfectionControl_CompletedLocation retVal = ((IInfectionControl)this).EndD_ICCompletedLocation(result);
            return new object[] { retVal };
        }

        private void OnD_ICCompletedLocationCompleted(object state)
        {
            if (this.D_ICCompletedLocationCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                this.D_ICCompletedLocationCompleted(this, new D_ICCompletedLocationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void D_ICCompletedLocationAsync()
        {
            this.D_ICCompletedLocationAsync(null);
        }

        public void D_ICCompletedLocationAsync(object userState)
        {
            if (this.onBeginD_ICCompletedLocationDelegate == null)
            {
                this.onBeginD_ICCompletedLocationDelegate = new BeginOperationDelegate(this.OnBeginD_ICCompletedLocation);
            }
            if (this.onEndD_ICCompletedLocationDelegate == null)
            {
                this.onEndD_ICCompletedLocationDelegate = new EndOperationDelegate(this.OnEndD_ICCompletedLocation);
            }
            if (this.onD_ICCompletedLocationCompletedDelegate == null)
            {
                this.onD_ICCompletedLocationCompletedDelegate = new SendOrPostCallback(this.OnD_ICCompletedLocationCompleted);
            }
            base.InvokeAsync(this.onBeginD_ICCompletedLocationDelegate, null, this.onEndD_ICCompletedLocationDelegate, this.onD_ICCompletedLocationCompletedDelegate, userState);
        }

        // GetAnswers

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        IAsyncResult IInfectionControl.BeginGetAnswers(Guid fkHierarchyId, Guid fkLocationId, int fkEntryPeriodId, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetAnswers(fkHierarchyId, fkLocationId, fkEntryPeriodId, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        InfectionControl_Answer[] IInfectionControl.EndGetAnswers(IAsyncResult result)
        {
            return base.Channel.EndGetAnswers(result);
        }

        private IAsyncResult OnBeginGetAnswers(object[] inValues, AsyncCallback callback, object asyncState)
        {
            Guid fkHierarchyId = (Guid)inValues[0];
            Guid fkLocationId = (Guid)inValues[1];
            int fkEntryPeriodId = (int)inValues[2];
            return ((IInfectionControl)this).BeginGetAnswers(fkHierarchyId, fkLocationId, fkEntryPeriodId, callback, asyncState);
        }

        private object[] OnEndGetAnswers(IAsyncResult result)
        {
            InfectionControl_Answer[] retVal = ((IInfectionControl)this).EndGetAnswers(result);
            return new object[] { retVal };
        }

        private void OnGetAnswersCompleted(object state)
        {
            if (this.GetAnswersCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                this.GetAnswersCompleted(this, new GetAnswersCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetAnswersAsync(Guid fkHierarchyId, Guid fkLocationId, int fkEntryPeriodId)
        {
            this.GetAnswersAsync(fkHierarchyId, fkLocationId, fkEntryPeriodId, null);
        }

        public void GetAnswersAsync(Guid fkHierarchyId, Guid fkLocationId, int fkEntryPeriodId, object userState)
        {
            if (this.onBeginGetAnswersDelegate == null)
            {
                this.onBeginGetAnswersDelegate = new BeginOperationDelegate(this.OnBeginGetAnswers);
            }
            if (this.onEndGetAnswersDelegate == null)
            {
                this.onEndGetAnswersDelegate = new EndOperationDelegate(this.OnEndGetAnswers);
            }
            if (this.onGetAnswersCompletedDelegate == null)
            {
                this.onGetAnswersCompletedDelegate = new SendOrPostCallback(this.OnGetAnswersCompleted);
            }
            base.InvokeAsync(this.onBeginGetAnswersDelegate, new object[] { fkHierarchyId, fkLocationId, fkEntryPeriodId }, this.onEndGetAnswersDelegate, this.onGetAnswersCompletedDelegate, userState);
        }

        // Open / Close

        private IAsyncResult OnBeginOpen(object[] inValues, AsyncCallback callback, object asyncState)
        {
            return ((ICommunicationObject)this).BeginOpen(callback, asyncState);
        }

        private object[] OnEndOpen(IAsyncResult result)
        {
            ((ICommunicationObject)this).EndOpen(result);
            return null;
        }

        private void OnOpenCompleted(object state)
        {
            if (this.OpenCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                this.OpenCompleted(this, new AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        public void OpenAsync()
        {
            this.OpenAsync(null);
        }

        public void OpenAsync(object userState)
        {
            if (this.onBeginOpenDelegate == null)
            {
                this.onBeginOpenDelegate = new BeginOperationDelegate(this.OnBeginOpen);
            }
            if (this.onEndOpenDelegate == null)
            {
                this.onEndOpenDelegate = new EndOperationDelegate(this.OnEndOpen);
            }
            if (this.onOpenCompletedDelegate == null)
            {
                this.onOpenCompletedDelegate = new SendOrPostCallback(this.OnOpenCompleted);
            }
            base.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
        }

        private IAsyncResult OnBeginClose(object[] inValues, AsyncCallback callback, object asyncState)
        {
            return ((ICommunicationObject)this).BeginClose(callback, asyncState);
        }

        private object[] OnEndClose(IAsyncResult result)
        {
            ((ICommunicationObject)this).EndClose(result);
            return null;
        }

        private void OnCloseCompleted(object state)
        {
            if (this.CloseCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                this.CloseCompleted(this, new AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        public void CloseAsync()
        {
            this.CloseAsync(null);
        }

        public void CloseAsync(object userState)
        {
            if (this.onBeginCloseDelegate == null)
            {
                this.onBeginCloseDelegate = new BeginOperationDelegate(this.OnBeginClose);
            }
            if (this.onEndCloseDelegate == null)
            {
                this.onEndCloseDelegate = new EndOperationDelegate(this.OnEndClose);
            }
            if (this.onCloseCompletedDelegate == null)
            {
                this.onCloseCompletedDelegate = new SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }

        protected override IInfectionControl CreateChannel()
        {
            return new InfectionControlClientChannel(this);
        }

        private class InfectionControlClientChannel : ChannelBase<IInfectionControl>, IInfectionControl
        {
            public InfectionControlClientChannel(ClientBase<IInfectionControl> client)
                : base(client)
            {
            }

            public IAsyncResult BeginGetHierarchiesAndTree(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, AsyncCallback callback, object asyncState)
            {
                object[] args = new object[2];
                args[0] = hierarchyTypeIds;
                args[1] = hierarchyActiveType;
                return base.BeginInvoke("GetHierarchiesAndTree", args, callback, asyncState);
            }

            public Hierarchy[] EndGetHierarchiesAndTree(IAsyncResult result)
            {
                object[] args = new object[0];
                return (Hierarchy[])base.EndInvoke("GetHierarchiesAndTree", args, result);
            }

            public IAsyncResult BeginGetQuestions(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, AsyncCallback callback, object asyncState)
            {
                object[] args = new object[2];
                args[0] = hierarchyTypeIds;
                args[1] = hierarchyActiveType;
                return base.BeginInvoke("GetQuestions", args, callback, asyncState);
            }

            public InfectionControl_Question[] EndGetQuestions(IAsyncResult result)
            {
                object[] args = new object[0];
                return (InfectionControl_Question[])base.EndInvoke("GetQuestions", args, result);
            }

            public IAsyncResult BeginGetOptions(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, AsyncCallback callback, object asyncState)
            {
                object[] args = new object[2];
                args[0] = hierarchyTypeIds;
                args[1] = hierarchyActiveType;
                return base.BeginInvoke("GetOptions", args, callback, asyncState);
            }

            public InfectionControl_Option[] EndGetOptions(IAsyncResult result)
            {
                object[] args = new object[0];
                return (InfectionControl_Option[])base.EndInvoke("GetOptions", args, result);
            }

            public IAsyncResult BeginGetQuestionMappings(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, AsyncCallback callback, object asyncState)
            {
                object[] args = new object[2];
                args[0] = hierarchyTypeIds;
                args[1] = hierarchyActiveType;
                return base.BeginInvoke("GetQuestionMappings", args, callback, asyncState);
            }

            public InfectionControl_QuestionMapping[] EndGetQuestionMappings(IAsyncResult result)
            {
                object[] args = new object[0];
                return (InfectionControl_QuestionMapping[])base.EndInvoke("GetQuestionMappings", args, result);
            }

            public IAsyncResult BeginGetDefaultActions(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, AsyncCallback callback, object asyncState)
            {
                object[] args = new object[2];
                args[0] = hierarchyTypeIds;
                args[1] = hierarchyActiveType;
                return base.BeginInvoke("GetDefaultActions", args, callback, asyncState);
            }

            public InfectionControl_DefaultAction[] EndGetDefaultActions(IAsyncResult result)
            {
                object[] args = new object[0];
                return (InfectionControl_DefaultAction[])base.EndInvoke("GetDefaultActions", args, result);
            }

            public IAsyncResult BeginGetColorThresholds(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, AsyncCallback callback, object asyncState)
            {
                object[] args = new object[2];
                args[0] = hierarchyTypeIds;
                args[1] = hierarchyActiveType;
                return base.BeginInvoke("GetColorThresholds", args, callback, asyncState);
            }

            public IAsyncResult BeginRegisterUser(string FirstName, string LastName, string email, string username, string password, DemoType demoType, AsyncCallback callback, object asyncState)
            {
                object[] args = new object[6];
                args[0] = FirstName;
                args[1] = LastName;
                args[2] = email;
                args[3] = username;
                args[4] = password;
                args[5] = demoType;
                return base.BeginInvoke("RegisterUser", args, callback, asyncState);
            }

            public InfectionControl_DemoUserRegistration EndRegisterUser(IAsyncResult result)
            {
                object[] args = new object[0];
                return (InfectionControl_DemoUserRegistration)base.EndInvoke("RegisterUser", args, result);
            }

            public InfectionControl_ColorThresholds[] EndGetColorThresholds(IAsyncResult result)
            {
                object[] args = new object[0];
                return (InfectionControl_ColorThresholds[])base.EndInvoke("GetColorThresholds", args, result);
            }

            public IAsyncResult BeginGetQuestionTypes(AsyncCallback callback, object asyncState)
            {
                object[] args = new object[0];
                return base.BeginInvoke("GetQuestionTypes", args, callback, asyncState);
            }

            public InfectionControl_QuestionType[] EndGetQuestionTypes(IAsyncResult result)
            {
                object[] args = new object[0];
                return (InfectionControl_QuestionType[])base.EndInvoke("GetQuestionTypes", args, result);
            }

            public IAsyncResult BeginGetObservationPersons(AsyncCallback callback, object asyncState)
            {
                object[] args = new object[0];
                return base.BeginInvoke("GetObservationPersons", args, callback, asyncState);
            }

            public InfectionControl_ObservationPerson[] EndGetObservationPersons(IAsyncResult result)
            {
                object[] args = new object[0];
                return (InfectionControl_ObservationPerson[])base.EndInvoke("GetObservationPersons", args, result);
            }

            public IAsyncResult BeginGetFields(AsyncCallback callback, object asyncState)
            {
                object[] args = new object[0];
                return base.BeginInvoke("GetFields", args, callback, asyncState);
            }

            public InfectionControl_Field[] EndGetFields(IAsyncResult result)
            {
                object[] args = new object[0];
                return (InfectionControl_Field[])base.EndInvoke("GetFields", args, result);
            }

            public IAsyncResult BeginGetFieldValues(AsyncCallback callback, object asyncState)
            {
                object[] args = new object[0];
                return base.BeginInvoke("GetFieldValues", args, callback, asyncState);
            }

            public InfectionControl_FieldValue[] EndGetFieldValues(IAsyncResult result)
            {
                object[] args = new object[0];
                return (InfectionControl_FieldValue[])base.EndInvoke("GetFieldValues", args, result);
            }

            public IAsyncResult BeginGetEntryPeriods(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, bool includeFuturePeriods, bool includeAdHoc, AsyncCallback callback, object asyncState)
            {
                object[] args = new object[4];
                args[0] = hierarchyTypeIds;
                args[1] = hierarchyActiveType;
                args[2] = includeFuturePeriods;
                args[3] = includeAdHoc;
                return base.BeginInvoke("GetEntryPeriods", args, callback, asyncState);
            }

            public InfectionControl_EntryPeriod[] EndGetEntryPeriods(IAsyncResult result)
            {
                object[] args = new object[0];
                return (InfectionControl_EntryPeriod[])base.EndInvoke("GetEntryPeriods", args, result);
            }

            public IAsyncResult BeginGetFrequencies(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, AsyncCallback callback, object asyncState)
            {
                object[] args = new object[2];
                args[0] = hierarchyTypeIds;
                args[1] = hierarchyActiveType;
                return base.BeginInvoke("GetFrequencies", args, callback, asyncState);
            }

            public InfectionControl_Frequency[] EndGetFrequencies(IAsyncResult result)
            {
                object[] args = new object[0];
                return (InfectionControl_Frequency[])base.EndInvoke("GetFrequencies", args, result);
            }

            public IAsyncResult BeginGetLoginInfo(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, AsyncCallback callback, object asyncState)
            {
                object[] args = new object[2];
                args[0] = hierarchyTypeIds;
                args[1] = hierarchyActiveType;
                return base.BeginInvoke("GetLoginInfo", args, callback, asyncState);
            }

            public InfectionControl_UserLoginInfo[] EndGetLoginInfo(IAsyncResult result)
            {
                object[] args = new object[0];
                return (InfectionControl_UserLoginInfo[])base.EndInvoke("GetLoginInfo", args, result);
            }

            public IAsyncResult BeginGetLocations(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, LocationType upTolocType, AsyncCallback callback, object asyncState)
            {
                object[] args = new object[3];
                args[0] = hierarchyTypeIds;
                args[1] = hierarchyActiveType;
                args[2] = upTolocType;
                return base.BeginInvoke("GetLocations", args, callback, asyncState);
            }

            public InfectionControl_Location[] EndGetLocations(IAsyncResult result)
            {
                object[] args = new object[0];
                return (InfectionControl_Location[])base.EndInvoke("GetLocations", args, result);
            }

            public IAsyncResult BeginGetUserLocations(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, AsyncCallback callback, object asyncState)
            {
                object[] args = new object[2];
                args[0] = hierarchyTypeIds;
                args[1] = hierarchyActiveType;
                return base.BeginInvoke("GetUserLocations", args, callback, asyncState);
            }

            public InfectionControl_UserLocation[] EndGetUserLocations(IAsyncResult result)
            {
                object[] args = new object[0];
                return (InfectionControl_UserLocation[])base.EndInvoke("GetUserLocations", args, result);
            }

            public IAsyncResult BeginGetHierarchyLocations(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, AsyncCallback callback, object asyncState)
            {
                object[] args = new object[2];
                args[0] = hierarchyTypeIds;
                args[1] = hierarchyActiveType;
                return base.BeginInvoke("GetHierarchyLocations", args, callback, asyncState);
            }

            public InfectionControl_HierarchyLocation[] EndGetHierarchyLocations(IAsyncResult result)
            {
                object[] args = new object[0];
                return (InfectionControl_HierarchyLocation[])base.EndInvoke("GetHierarchyLocations", args, result);
            }

            public IAsyncResult BeginGetQuestionLocations(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, AsyncCallback callback, object asyncState)
            {
                object[] args = new object[2];
                args[0] = hierarchyTypeIds;
                args[1] = hierarchyActiveType;
                return base.BeginInvoke("GetQuestionLocations", args, callback, asyncState);
            }

            public InfectionControl_QuestionLocation[] EndGetQuestionLocations(IAsyncResult result)
            {
                object[] args = new object[0];
                return (InfectionControl_QuestionLocation[])base.EndInvoke("GetQuestionLocations", args, result);
            }

            public IAsyncResult BeginGetAllLocationUsersForRole(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, string roleName, AsyncCallback callback, object asyncState)
            {
                object[] args = new object[3];
                args[0] = hierarchyTypeIds;
                args[1] = hierarchyActiveType;
                args[2] = roleName;
                return base.BeginInvoke("GetAllLocationUsersForRole", args, callback, asyncState);
            }

            public InfectionControl_LocUserRole[] EndGetAllLocationUsersForRole(IAsyncResult result)
            {
                object[] args = new object[0];
                return (InfectionControl_LocUserRole[])base.EndInvoke("GetAllLocationUsersForRole", args, result);
            }

            public IAsyncResult BeginGetLocactionStatus(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, AsyncCallback callback, object asyncState)
            {
                object[] args = new object[2];
                args[0] = hierarchyTypeIds;
                args[1] = hierarchyActiveType;
                return base.BeginInvoke("GetLocactionStatus", args, callback, asyncState);
            }

            public LocationStatus[] EndGetLocactionStatus(IAsyncResult result)
            {
                object[] args = new object[0];
                return (LocationStatus[])base.EndInvoke("GetLocactionStatus", args, result);
            }

            public IAsyncResult BeginUploadData(InfectionControl_UploadData[] data, AsyncCallback callback, object asyncState)
            {
                object[] args = new object[1];
                args[0] = data;
                return base.BeginInvoke("UploadData", args, callback, asyncState);
            }

            public ReturnResult[] EndUploadData(IAsyncResult result)
            {
                object[] args = new object[0];
                return (ReturnResult[])base.EndInvoke("UploadData", args, result);
            }

            public IAsyncResult BeginUploadSurveyData(InfectionControl_UploadData[] data, AsyncCallback callback, object asyncState)
            {
                object[] args = new object[1];
                args[0] = data;
                return base.BeginInvoke("UploadSurveyData", args, callback, asyncState);
            }

            public ReturnResult[] EndUploadSurveyData(IAsyncResult result)
            {
                object[] args = new object[0];
                return (ReturnResult[])base.EndInvoke("UploadSurveyData", args, result);
            }

            public IAsyncResult BeginUploadObservationalData(InfectionControl_UploadData[] data, AsyncCallback callback, object asyncState)
            {
                object[] args = new object[1];
                args[0] = data;
                return base.BeginInvoke("UploadObservationalData", args, callback, asyncState);
            }

            public ReturnResult[] EndUploadObservationalData(IAsyncResult result)
            {
                object[] args = new object[0];
                return (ReturnResult[])base.EndInvoke("UploadObservationalData", args, result);
            }

            public IAsyncResult BeginDownloadData(long[] hierarchyTypeIds, ActiveType hierarchyActiveType, AsyncCallback callback, object asyncState)
            {
                object[] args = new object[2];
                args[0] = hierarchyTypeIds;
                args[1] = hierarchyActiveType;
                return base.BeginInvoke("DownloadData", args, callback, asyncState);
            }

            public byte[] EndDownloadData(IAsyncResult result)
            {
                object[] args = new object[0];
                return (byte[])base.EndInvoke("DownloadData", args, result);
            }

            public IAsyncResult BeginD_ICCompletedLocation(AsyncCallback callback, object asyncState)
            {
                object[] args = new object[0];
                return base.BeginInvoke("D_ICCompletedLocation", args, callback, asyncState);
            }

            public InfectionControl_CompletedLocation EndD_ICCompletedLocation(IAsyncResult result)
            {
                object[] args = new object[0];
                return (InfectionControl_CompletedLocation)base.EndInvoke("D_ICCompletedLocation", args, result);
            }

            public IAsyncResult BeginGetAnswers(Guid fkHierarchyId, Guid fkLocationId, int fkEntryPeriodId, AsyncCallback callback, object asyncState)
            {
                object[] args = new object[3];
                args[0] = fkHierarchyId;
                args[1] = fkLocationId;
                args[2] = fkEntryPeriodId;
                return base.BeginInvoke("GetAnswers", args, callback, asyncState);
            }

            public InfectionControl_Answer[] EndGetAnswers(IAsyncResult result)
            {
                object[] args = new object[0];
                return (InfectionControl_Answer[])base.EndInvoke("GetAnswers", args, result);
            }
        }
    }
}
