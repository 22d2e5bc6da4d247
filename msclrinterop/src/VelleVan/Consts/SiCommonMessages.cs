namespace VelleVan.Consts
{
    #region enumerator

    /// <summary>
    /// The icon cues 0x10, 0x20, 0x30 and 0x40 have the same values as the stop, question,
    /// exclamation and asterisk entries of EUserNotificationType, so a cast between the two enums
    /// keeps the icon. The negative values lie outside that shared range, and the remaining cues
    /// are spaced 0x100 apart so they cannot collide with the icon values.
    /// </summary>
    public enum ESoundType : int
    {
        /// <summary>
        /// None (-2) is kept apart from Simple (-1), so "no sound" and "plain sound" are different
        /// requests.
        /// </summary>
        eSNDT_None = -2,
        eSNDT_Simple = -1,
        eSNDT_Ok = 0x00,

        eSNDT_IconExclamation = 0x30,  // warning-icon, e.g. approx. distance between both bars of the scanbody is not correct
        eSNDT_IconAsterisk = 0x40,     // information-icon, e.g. user-hint is shown upon statemachine, but statemachine will not be delayed
        eSNDT_IconQuestion = 0x20,     // question-icon, e.g. not used
        eSNDT_IconHand = 0x10,
        eSNDT_GlassIn = 0x100,
        eSNDT_GlassOut = 0x200,
        eSNDT_SpeechOn = 0x300,
        eSNDT_SpeechOff = 0x400,
        eSNDT_SpeechMisrecognition = 0x0500,
        eSNDT_SpeechDisambiguation = 0x0600,
        eSNDT_CameraOn = 0x700,
        eSNDT_CameraOff = 0x800,
        eSNDT_CameraNotFound = 0x900,
        eSNDT_CameraMeasureCompleted = 0x0A00,
        eSNDT_UserNotification = 0x0B00,
        eSNDT_AcqFocusError = 0x0C00,
        eSNDT_AcqRegistrationError = 0x0D00,
        eSNDT_ClusterRegistrationSuccessful = 0x0E00,
        eSNDT_ClusterRegistrationUnsuccessful = 0x0F00,
        eSNDT_SequentialRegistrationSuccessful = 0x1000,
        eSNDT_CameraVolumeLevelCCT1 = 0x1100,
        eSNDT_CameraVolumeLevelCCT2 = 0x1200,
        eSNDT_CameraVolumeLevelCCT3 = 0x1300,
        eSNDT_InEos2MeasureStarted = 0x1400,
        eSNDT_InEos2MeasureCompleted = 0x1500,
        eSNDT_InEos2PlanningError = 0x1600,
        eSNDT_StartupSoundDummy = 0x1700,
    };


    /// <summary>
    /// These numbers do not match EUserNotificationSubsystem: Administration is 0 here and 1 there,
    /// and Configuration is 9 here and 2 there. Map between the two enums by name, not by casting.
    /// </summary>
    public enum ESubsystemMap
    {
        eSSM_Undefined = -1,
        eSSM_Administration = 0,
        eSSM_Acquisition = 1,
        eSSM_Margin = 2,
        eSSM_Restoration = 3,
        eSSM_Mill = 4,
        eSSM_Portal = 5,
        eSSM_StackCollect = 6,
        eSSM_StackDesign = 7,
        eSSM_StackMill = 8,
        eSSM_Configuration = 9,
        eSSM_AboutCase = 10,
        eSSM_CloseCase = 11,
        eSSM_RecentFileList = 12,
    }


    /// <summary>
    /// The values are single bits, so they can be combined with |. Int|String gives 0x3.
    /// EValueDataTypeFlags uses the same three values.
    /// </summary>
    public enum EUIValueDataTypeFlags
    {
        eUIT_Int = 0x1,             // Int
        eUIT_String = 0x2,          // String
        eUIT_Boolean = 0x4          // Bool
    }


    /// <summary>
    /// Only the Synchron entry blocks without a time-out. Both asynchronous entries time out, and
    /// only AsynchronContinue lets processing go on.
    /// </summary>
    public enum EUserNotificationAction
    {
        eUNA_Synchron = 0x00,       // Notification without time-out shown verbose
        eUNA_Asynchron = 0x01,      // Notification with time-out shown as OSD window
        eUNA_AsynchronContinue = 0x02 // Notification with time-out shown as OSD window. Processing continues
    };


    /// <summary>
    /// Each flag is a single bit, so several can be ORed together. For example,
    /// AutoConfirmTimeout|NoSound gives 0x0022. The enum has no [Flags] attribute, so ToString on a
    /// combination prints the number rather than the names.
    /// </summary>
    public enum EUserNotificationFlags
    {
        eUNF_NoSubSystemSwitchAfterConfirm = 0x0001,        // Decline to pass eWMML1_ActivateSubsystemExplicit
        eUNF_AutoConfirmTimeout = 0x0002,                   // Confirm is sent on timeout (per default: cancel is sent)
        eUNF_KeepFlushing = 0x0004,                         // Send cancel (eUNR_Aborted) if another NF_Flushing-message is shown before a message was confirmed.
        eUNF_NoProcessingBeforeSubSystemSwitch = 0x0008,    // Process no messages before subsystem switch (includes fast track messages)
        eUNF_NoProcessingAfterSubSystemSwitch = 0x0010,     // Process no messages after subsystem switch (includes fast track messages)
        eUNF_NoSound = 0x0020                               // No sound is played
    };


    /// <summary>
    /// The values are not a continuous range: 0, 1, 3, 0x0B, and 0x7D00 (32000). Do not treat a
    /// result as an index or test it by ordering.
    /// </summary>
    public enum EUserNotificationResult
    {
        eUNR_Failed = 0x00,                 // the whole message failed
        eUNR_Confirmed = 0x01,              // operation may continue
        eUNR_Aborted = 0x03,                // operation must be interrupted
        eUNR_Timeout = 0x7D00,              // timeout of the operation
        eUNR_WaitContinue = 0x0B,           // operation waits for an continue response
    };


    /// <summary>
    /// Unknown is 0, which makes it the default(EUserNotificationSubsystem) of an unset field. The
    /// order differs from ESubsystemMap, for example Configuration is 2 here.
    /// </summary>
    public enum EUserNotificationSubsystem
    {
        eUNS_Unknown = 0,                   // sending process unknown
        eUNS_Administration = 1,            // Administration-Subsystem
        eUNS_Configuration = 2,             // Configuration-Subsystem
        eUNS_Acquisition = 3,               // Acquisition-Subsystem
        eUNS_Margin = 4,                    // Margin-Subsystem
        eUNS_Restoration = 5,               // Restoration-Subsystem
        eUNS_Mill = 6,                      // Mill-Subsystem
        eUNS_Portal = 7,                    // Portal-Subsystem
        eUNS_StackCollect = 8,              // StackCollect-Subsystem
        eUNS_StackDesign = 9,               // StackDesign-Subsystem
        eUNS_StackMill = 10,                // StackMill-Subsystem
        eUNS_Plugin = 11                // Plugin-Subsystem
    }


    public enum EUserNotificationTargetArea
    {
        eUNTA_Unknown = 0,              // Target area is unknown
        eUNTA_AcquisitionDeviceController = 1, // Application is the controller of the acquisition device
        eUNTA_RestorationController = 2 // Application is the restocration controller
    }


    /// <summary>
    /// Several names share one value: Exclamation and Warning are both 0x30, Information and
    /// Asterisk are both 0x40, and Stop and Error are both 0x10. ToString and Enum.GetName return
    /// only one of each pair. A switch cannot list both names of a pair as separate cases, because
    /// that would be a duplicate label.
    /// </summary>
    public enum EUserNotificationType
    {
        eUNT_ResetNotification = 0x00,
        eUNT_IconExclamation = 0x30,
        eUNT_IconWarning = 0x30,
        eUNT_IconInformation = 0x40,
        eUNT_IconAsterisk = 0x40,
        eUNT_IconQuestion = 0x20,
        eUNT_IconStop = 0x10,
        eUNT_IconError = 0x10,
        /// <summary>
        /// Ok (0x50) has no counterpart in ESoundType.
        /// </summary>
        eUNT_IconOk = 0x50
    }


    /// <summary>
    /// Undefined is 0, so an unset value selects no display object.
    /// </summary>
    public enum EValueDataObject
    {
        eVDO_Undefined = 0,             // Area is undefined
        eVDO_DisplayUpperJaw = 1,       // Show/hide the upper jaw
        eVDO_DisplayLowerJaw = 2,       // Show/hide the lower jaw
        eVDO_DisplayRestorations = 3,   // Show/hide the restorations
        eVDO_DisplayPreOp = 4,          // Show/hide the pre-op model
        eVDO_DisplayGingivaMask = 5,    // Show/hide the gingiva mask
        eVDO_DisplayBiogenericReference = 6, //Show/hide the biogeneric refence
        eVDO_DisplayOcclusalContact = 7, // Show/hide occlusal contact points
        eVDO_DisplayAproximalContact = 8, // Show/hide aproximal contact points
        eVDO_ChangeOdontogram = 9,      // Odontogram changes
        eVDO_ShowInsertionAxisDistal = 10,
        eVDO_ShowInsertionAxisMesial = 11,
        eVDO_ResetRememberAnswer = 12,
        eVDO_AutoCollapseToolMenu = 13,
        eVDO_ShowSideMirrorMesial = 14,
        eVDO_ShowSideMirrorBuccal = 15
    };


    /// <summary>
    /// This enum has the same bit values as EUIValueDataTypeFlags, so a cast between the two keeps
    /// the meaning.
    /// </summary>
    public enum EValueDataTypeFlags
    {
        eVDT_Int = 0x1,             // Int
        eVDT_String = 0x2,          // String
        eVDT_Boolean = 0x4          // Bool
    }


    public enum EWorkIndicatorEvent
    {
        // expected order:
        // 1. eWIE_Begin
        // 2. eWIE_Update 'n'
        // 3. eWIE_End

        eWIE_Begin = 0,         // Start of task
        /// <summary>
        /// An Update may be sent any number of times, including zero, between Begin and End.
        /// </summary>
        eWIE_Update = 1,        // Percentage of task
        eWIE_End = 2            // End of task
    };


    /// <summary>
    /// Undefined is -1, so default(EWorkIndicatorTask) is CalcModelCreate (0) and not Undefined.
    /// </summary>
    public enum EWorkIndicatorTask
    {
        eWIT_Undefined = -1,

        eWIT_CalcModelCreate = 0,
        eWIT_CalcInitialProposal = 1,
        eWIT_CalcMillPreview = 2,

        eWIT_StartTool = 3,
        eWIT_ApplyTool = 4,
        eWIT_StopTool = 5,

        eWIT_UpdateDeviceStatusMill = 6,
        eWIT_UpdateDeviceStatusConfig = 7,
        eWIT_DownloadDeviceHexFile = 8,

        eWIT_InitConnectPortal = 9,

        eWIT_RegisteringBuccal = 10,

        eWIT_ModelAxis = 11,
        eWIT_ResetRestorations = 12,
        eWIT_InsertionAxis = 13,

        eWIT_ResetSingleRestoration = 14,

        eWIT_CalcMillModelGenPreview = 15,

        eWIT_ModelGenInitializeSegments = 16,

        eWIT_StartToolCOI = 17,
        eWIT_StopToolCOI = 18,
        eWIT_ApplyToolCOI = 19,

        eWIT_AcquireField = 20,

        eWIT_AcquisitionProcessing = 21,

        eWIT_ModelGenSegmentation = 22,

        eWIT_FindingScanbody = 23,

        eWIT_ConfigCameraCalibration = 24,

        eWIT_ConfigFirmwareUpload = 25,

        eWIT_SmileDesign = 26,

        eWIT_AcquisitionCapturing = 27,

        eWIT_ComputingSettling = 28,

        /// <summary>
        /// The entries from here on have no explicit value and continue from 28:
        /// ResetBuccalRegistration is 29, and so on up to AnalyzingCavity, which is 35. Inserting
        /// an entry above this point renumbers every entry after it.
        /// </summary>
        eWIT_ResetBuccalRegistration,

        eWIT_InitBuccalRegistration,

        eWIT_NestingConnection,

        eWIT_ManualRegistration,

        eWIT_ProcessingConstruction,

        eWIT_BioJaw,

        eWIT_AnalyzingCavity
    }


    public enum EWorkflowMessageMapCAD
    {
        eWMML2R_ActivateElement = 0,
        eWMML2R_SetCamera = 1,
        eWMML2R_Zoom = 2
    }


    /// <summary>
    /// Each subsystem has its own block of ten. Activate is the base value and Flash is the base
    /// plus 5, for example Mill is 50 and 55. Stack import and export sit at 100 and 105. The
    /// entries from 200 onward are single commands.
    /// </summary>
    public enum EWorkflowMessageMapLevel1
    {
        eWMML1_Unknown = -1,
        eWMML1_Save = 0,
        eWMML1_SaveAs = 1,
        eWMML1_QuitRequest = 2,
        eWMML1_QuitResponse = 3,
        eWMML1_Import = 4,
        eWMML1_Export = 5,

        eWMML1_AdministrationActivate = 10,
        eWMML1_AdministrationFlash = 15,

        eWMML1_AcquisitionActivate = 20,
        eWMML1_AcquisitionFlash = 25,

        eWMML1_MarginActivate = 30,
        eWMML1_MarginFlash = 35,

        eWMML1_RestorationActivate = 40,
        eWMML1_RestorationFlash = 45,

        eWMML1_MillActivate = 50,
        eWMML1_MillFlash = 55,

        eWMML1_PortalActivate = 60,
        eWMML1_PortalFlash = 65,

        eWMML1_StackCollectActivate = 70,
        eWMML1_StackCollectFlash = 75,

        eWMML1_StackDesignActivate = 80,
        eWMML1_StackDesignFlash = 85,

        eWMML1_StackMillActivate = 90,
        eWMML1_StackMillFlash = 95,

        eWMML1_StackImport = 100,
        eWMML1_StackExport = 105,

        eWMML1_ConfigurationActivate = 200,
        eWMML1_PFDOpenCase = 201,
        eWMML1_PCOpenReport = 202,
        eWMML1_SPDOpenCase = 203,
        eWMML1_SPDLoadCounterJaw = 204,

        eWMML1_AboutCaseActivate = 210,
        eWMML1_CloseCaseActivate = 220,
        eWMML1_RecentFileListActivate = 230,
        eWMML1_StartApplication = 240,

        eWMML1_LicensemanagmentActivate = 250,
        eWMML1_HelpActivate = 260,
        eWMML1_ProductHomepageActivate = 270,
        eWMML1_AdministrationPlugins = 280,
        eWMML1_ShowAboutDialog = 290,
        eWMML1_AboutDialogClosed = 300,
        eWMML1_UnhandledExceptionFailure = 310,
        eWMML1_CloseActiveJobActivate = 320,
        eWMML1_AddJobActivate = 330,
        eWMML1_SaveActive = 340,
        eWMML1_QuickHelpActivate = 350,
        eWMML1_ExportActivate = 360,
    }


    /// <summary>
    /// The area selectors take 0 to 8. The device and acquisition commands start at 20, and
    /// ActivateArea is 30, leaving gaps that new entries can fill without renumbering.
    /// </summary>
    public enum EWorkflowMessageMapLevel2Acquisition
    {
        eWMML2A_AreaLowerJaw = 0,
        eWMML2A_AreaUpperJaw = 1,
        eWMML2A_AreaBuccalReg = 2,
        eWMML2A_AreaBiogenRefLower = 3, // Area biogens refernece lower jaw
        eWMML2A_AreaBiogenRefUpper = 4,// Area biogens reference upper jaw
        eWMML2A_AreaGingivaMaskLower = 5,// Area gingiva mask of lower jaw
        eWMML2A_AreaGingivaMaskUpper = 6,// Area gingiva mask of upper jaw
        eWMML2A_AreaPreOpLower = 7,// Area pre-op of lower jaw
        eWMML2A_AreaPreOpUpper = 8,// Area preop of upper jaw
        eWMML2A_StartAcquisition = 20,
        eWMML2A_StopAcquisition = 21,
        eWMML2A_Capture = 22,
        eWMML2A_DeleteLastCaptured = 23,
        eWMML2A_ControlDevice = 24,
        eWMML2A_DeviceConnection = 25,
        eWMML2A_SelectDevice = 26,
        eWMML2A_ActivateArea = 30,
    }


    /// <summary>
    /// The Case, Element and Patient groups follow a Start, Accept, Cancel pattern.
    /// VirtualSeatingExportLayer has no explicit value, so it takes 22.
    /// </summary>
    public enum EWorkflowMessageMapLevel2Administration
    {
        eWMML2A_CaseCreate = 0,
        eWMML2A_CaseDelete = 1,
        eWMML2A_CaseOpen = 2,
        eWMML2A_CaseClose = 3,
        eWMML2A_CaseImport = 4,
        eWMML2A_CaseExport = 5,
        eWMML2A_RestorationCreate = 6,
        eWMML2A_RestorationDelete = 7,
        eWMML2A_ElementModify = 8,
        eWMML2A_ElementsModifyAccept = 9,
        eWMML2A_ElementsModifyCancel = 10,
        eWMML2A_ElementsModifyStart = 11,
        eWMML2A_PatientDelete = 12,
        eWMML2A_PatientModifyAccept = 13,
        eWMML2A_PatientModifyCancel = 14,
        eWMML2A_PatientModifyStart = 15,
        eWMML2A_PatientSelect = 16,
        eWMML2A_PatientUnselect = 17,
        eWMML2A_ToothSelect = 18,
        eWMML2A_ToothUnselect = 19,
        eWMML2A_DefineRestoration = 20,
        eWMML2A_ActiveJobClose = 21,
        eWMML2A_VirtualSeatingExportLayer,
    }


    /// <summary>
    /// No member is 0, so default(EWorkflowMessageMapLevel2StackCollect) is not a named value.
    /// </summary>
    public enum EWorkflowMessageMapLevel2StackCollect
    {
        eWMML2SC_StackElementImport = 1,
        eWMML2SC_StackElementExport = 2,
    }

    #endregion
}
