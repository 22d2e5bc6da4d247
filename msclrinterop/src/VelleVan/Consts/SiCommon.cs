namespace VelleVan.Consts
{
    #region enumerator

    /// <summary>
    /// The values run continuously from 0 to 27, with no gaps.
    /// </summary>
    public enum SiEAcqLiveViewOption
    {
        eALVO_IntensityView = 0,  //Intensity View
        eALVO_HighView = 1,  // High view 
        eALVO_VoiceCommands = 2,  // Acceptance of voice commands
        eALVO_inEosCaptureGrid = 3, // Capture Image on Grid
        eALVO_inEosCaptureFree = 4, // Capture Image Freehand
        eALVO_inEosCaptureRotation = 5, // Capture image rotation (Manual)
        eALVO_inEos2CaptureJaw = 6, // Capture image jaw
        eALVO_inEos2CaptureTripleTray = 7, // Capture image triple tray
        eALVO_inEos2CaptureFree = 8, // Capture image free
        eALVO_inEos2CaptureRotation = 9, // Capture image rotation
        eALVO_inEos2CaptureGyration = 10, // Capture image gyration
        eALVO_inEos2CaptureScanbody = 11, // Capture image scanbody
        eALVO_inEos2CaptureJawROI = 12, // Capture image jaw ROI
        eALVO_inEos2CaptureJawComplete = 13, // Capture image jaw complete
        eALVO_inEos2CaptureJawReduced = 14, // Capture image jaw reduced
        eALVO_inEos2CaptureTTROI = 15, // Capture image TT ROI
        eALVO_inEos2CaptureTTComplete = 16, // Capture image TT complete
        eALVO_inEos2CaptureTTReduced = 17, // Capture image TT reduced
        eALVO_inEos2CaptureFreeManual = 18, // Capture image free manual
        eALVO_inEos2CaptureFreeAuto = 19, // Capture image free auto
        eALVO_inEos2CaptureRotation60 = 20, // Capture image 60 degree
        eALVO_inEos2CaptureRotation75 = 21, // Capture image 75 degree
        eALVO_inEos2CaptureRotationMulti = 22, // Capture image multi
        eALVO_inEos2CaptureRotationSingle = 23, // Capture image single
        eALVO_inEos2CaptureRotMouse = 24, // Capture rotation mouse
        eALVO_inEos2CaptureScanbodySingle = 25, // Capture scanbody single
        eALVO_inEos2CaptureScanbodyMultiple = 26, // Capture scanbody multiple
        eALVO_FileCaptureImport = 27, // Capture file import
    };


    /// <summary>
    /// Ignore is 0, so an unset mode leaves the current activation unchanged.
    /// </summary>
    public enum SiEActivationMode
    {
        eM_Ignore = 0,
        eM_Activate = 1,
        eM_Deactivate = 2
    };


    /// <summary>
    /// Ignore (0) means no value was sent, while None (1) actively hides the icon. Because
    /// default(SiEAddonIconType) is Ignore, a field that is never set does not clear an icon.
    /// </summary>
    public enum SiEAddonIconType
    {
        eAIT_Ignore = 0,                    // no value was submitted
        eAIT_None = 1,                      // no icon shown
        eAIT_Ok = 2,                        // check icon (e.g. blue color)
        eAIT_Warning = 3,                   // exclamation mark (e.g. colour yellow)
        eAIT_Error = 4                      // x-icon (e.g. red color)
    };


    /// <summary>
    /// eCS_Count is 15, which equals the number of entries above it (0 to 14). The tool cursors and
    /// CCT that follow it use values above Count.
    /// </summary>
    public enum SiEAdvancedCursorShapes
    {
        eCS_Undefined = 0,
        eCS_Default = 1,
        eCS_HourGlass = 2,
        eCS_AppStarting = 3,
        eCS_Hand = 4,
        eCS_UpArrow = 5,
        eCS_Cross = 6,
        eCS_No = 7,
        eCS_Help = 8,
        eCS_Text = 9,
        eCS_Size = 10,
        eCS_SizeDiagDown = 11,
        eCS_SizeDiagUp = 12,
        eCS_SizeHorizontal = 13,
        eCS_SizeVertical = 14,
        eCS_Count = 15,
        eCS_ToolFormAdd = 16,
        eCS_ToolFormSubtract = 17,
        eCS_ToolFormSmooth = 18,
        eCS_ToolForm3D = 19,
        eCS_ToolFormAutoform3D = 20,
        eCS_CCT = 21
    }


    /// <summary>
    /// Move and Select both send the area as an eRO_Select message, and only Move also prepares
    /// IDM_PASTE. Delete sends an empty area covering the whole jaw.
    /// </summary>
    public enum SiEAreaSelectionType
    {
        eACT_Select = 0,            // Select: sends Area as eRO_Select message
        eACT_Copy = 1,              // Copy: sends Area as eRO_Copy message
        eACT_Move = 2,              // Move: send Area as eRO_Select message and prepares IDM_PASTE
        eACT_Delete = 3             // Delete: Send EmptyArea as eRO_Select message for complete jaw
    };


    /// <summary>
    /// The values up to eBIT_ToolSmileDesignGuideline (0xD5) are explicit and continuous. The
    /// entries after it are numbered implicitly.
    /// </summary>
    public enum SiEBagelItemType
    {
        eBIT_Unknown = 0x00,
        eBIT_Dummy = 0x01,

        //acquisition
        eBIT_ToolCutAcquisition = 0x02, // Cut (everything beyond a given curve is deleted)
        eBIT_ToolJawLineROIAcquisition = 0x03, // Roi-Tool zum freisetzen des relevanten Aquisebereichs
        eBIT_ToolJawLinePositioningAcquisition = 0x04, // Positionierung der JawLines im Haupttray
        eBIT_ToolJawLineCheckAcquisition = 0x05, // Schnittpunkte Jawlines und Haupttrayrand anzeigen

        // reconstruction
        eBIT_ToolCut = 0x06,                //  Cut (everything beyond a given curve is deleted)
        eBIT_ToolCutOutside = 0x07,         //  Cut Outside (everything outside a given curve is deleted)
        eBIT_ToolCutInside = 0x08,          //  Cut Inside (everything inside a given curve is deleted)
        eBIT_ToolCutLaterally = 0x09,

        eBIT_ToolReplace = 0x0A,            //  Patch Surface (selected faces replaced by another surface

        eBIT_ToolSmooth = 0x0B,             //  Smooth

        eBIT_ToolPaintVA = 0x0C,            //  Paint Virtual Articulator

        // selection
        eBIT_ToolSelect = 0x0D,             //  Select/replace
        eBIT_ToolSelectNew = 0x0E,          //  Select new
        eBIT_ToolSelectNewAll = 0x0F,       //  Select new all
        eBIT_ToolSelectAdd = 0x10,          //  Select add
        eBIT_ToolSelectRemove = 0x11,       //  Select remove

        eBIT_ToolDelete = 0x12,             //  Delete faces
        eBIT_ToolOrigin = 0x13,

        eBIT_ToolTransform = 0x14,          
        eBIT_ToolRegister = 0x15,          
        eBIT_ToolRegisterStart = 0x16,      // Start registration
        eBIT_ToolRegisterReset = 0x17,      //  Reset registration

        eBIT_ToolVolume = 0x18,
        eBIT_Tool2DCutView = 0x19,
        eBIT_ToolCOIForm = 0x1A,           //  3D-Form
        eBIT_ToolCOIFormAdd = 0x1B,         //  3D-Bulging
        eBIT_ToolCOIFormSubtract = 0x1C,    //  3D-Cavity
        eBIT_ToolCOISmooth = 0x1D,          //  3D-Smooth  // Esmooth3D
        eBIT_ToolForm = 0x1E,               //  Form
        eBIT_ToolFormAdd = 0x1F,            //  Bulging
        eBIT_ToolFormSubtract = 0x20,       //  Cavity
        eBIT_ToolFreeform = 0x21,
        eBIT_ToolFormStrength = 0x22,
        eBIT_ToolFormDiameter = 0x23,

        eBIT_ToolMove = 0x24,
        eBIT_ToolPosition = 0x25,
        eBIT_ToolRotate = 0x26,
        eBIT_ToolPositionRotate = 0x27,

        eBIT_ToolPreselection = 0x28,

        eBIT_ToolDimension = 0x29,
        eBIT_ToolDimensionComplete = 0x2A,
        eBIT_ToolDimensionMeDi = 0x2B,
        eBIT_ToolDimensionBuLi = 0x2C,

        eBIT_ToolContour = 0x2D,            //  Microgrooves
        eBIT_ToolContourPartial = 0x2E,     //  Microgrooves (area limited)
        eBIT_ToolEditLines = 0x2F,
        eBIT_ToolSprue = 0x30,
        eBIT_ToolSpruePosition = 0x31,
        eBIT_ToolAnalyse3D = 0x32,
        eBIT_ToolTilting = 0x33,

        eBIT_ToolsMillMove = 0x34,
        eBIT_ToolBlockRotate = 0x35,
        eBIT_ToolBlockPosition = 0x36,
        eBIT_ToolBlockMove = 0x37,

        eBIT_ToolEnterMargin = 0x38,
        eBIT_ToolEditMargin = 0x39,
        eBIT_ToolDeleteMargin = 0x3A,
        eBIT_ToolEnterTrimline = 0x3B,
        eBIT_ToolResetModel = 0x3C,

        eBIT_ToolShape = 0x3D,
        eBIT_ToolShapeCircular = 0x3E,
        eBIT_ToolShapeAnatomic = 0x3F,

        eBIT_ToolScale = 0x40,

        eBIT_Tool3DForm = 0x41,
        eBIT_Tool3DAutoForm = 0x42,

        eBIT_ToolReduce = 0x43,

        eBIT_ToolBioSlider = 0x44,

        eBIT_ToolRecalculateRestoration = 0x45,
        eBIT_ToolRecalculateRestorationStartMenu = 0x46,
        eBIT_ToolContactsStartMenu = 0x47,

        eBIT_ToolManualRegistration = 0x48,
        eBIT_ToolBuccalCorrelation = 0x49,
        eBIT_ToolModelAxis = 0x4A,
        eBIT_ToolModelToothCenters = 0x4B,
        eBIT_ToolModelToothMissing = 0x4C,
        eBIT_ToolSettling = 0x4D,
        eBIT_ToolBucRegMoveJaw = 0x4E,

        eBIT_ToolRestorationAxis = 0x4F,

        eBIT_ToolInsertionAxis = 0x50,

        eBIT_ToolConnectorLines = 0x51,
        eBIT_ToolConnectorEditLine = 0x52,
        eBIT_ToolConnectorDragLine = 0x53,
        eBIT_ToolConnectorMove = 0x54,
        eBIT_ToolConnectorPosition = 0x55,
        eBIT_ToolConnectorScale = 0x56,
        eBIT_ToolConnectorFreeform = 0x57,

        eBIT_ToolContact = 0x58,
        eBIT_ToolContactMesial = 0x59,
        eBIT_ToolContactDistal = 0x5A,
        eBIT_ToolContactOcclusal = 0x5B,
        eBIT_ToolContactFGP = 0x5C,

        eBIT_ToolManualContact = 0x5D,

        eBIT_ToolGroupSplit = 0x5E,
        eBIT_ToolSplit = 0x5F,
        eBIT_ToolUnSplit = 0x60,

        eBIT_ToolGingivaAdjustment = 0x61,
        eBIT_ToolIncisalVariation = 0x62,

        eBIT_ToolEditPonticBase = 0x63,
        eBIT_ToolPonticBaseEditLine = 0x64,
        eBIT_ToolPonticBaseDragLine = 0x65,

        eBIT_ToolLockTools = 0x66,

        eBIT_ModelGenOrientation = 0x67,
        eBIT_ModelGenSegmentation = 0x68,
        eBIT_ModelGenDitching = 0x69,
        eBIT_ModelGenPinning = 0x6A,
        eBIT_ModelGenExport = 0x6B,

        //Attachments
        eBIT_ToolAttachmentIntersect = 0x6C,

        eBIT_ToolDefineSpheres = 0x6D,
        eBIT_ToolAcceptForce = 0x6E,
        eBIT_ToolStressType = 0x6F,

        //framework
        eBIT_ToolMaterial = 0x70,
        eBIT_ToolClasp = 0x71,
        eBIT_ToolRetensionPlate = 0x72,
        eBIT_ToolRestSeat = 0x73,
        eBIT_ToolBasePlate = 0x74,
        eBIT_ToolLingualPlate = 0x75,
        eBIT_ToolConnectorPlate = 0x76,
        eBIT_ToolPin = 0x77,
        eBIT_ToolStopperPlate = 0x78,
        eBIT_ToolClaspAscent = 0x79,

        // Prosthetic denture design
        eBIT_ToolBorderEdge = 0x7A,
        eBIT_ToolBacking = 0x7B,
        eBIT_ToolSupportTube = 0x7C,
        eBIT_ToolAddSurfaceStructure = 0x7D,
        /// <summary>
        /// This is a separate value from eBIT_SPD_ChangeActiveJaw (0xBD). Each design module sends
        /// its own value.
        /// </summary>
        eBIT_PFD_ChangeActiveJaw = 0x7E,
        eBIT_SelectElement = 0x7F,
        eBIT_DeleteElement = 0x80,
        eBIT_ToolMaterialThickness = 0x81,
        eBIT_ToolAddMaterialDrop = 0x82,
        eBIT_ToolClaspProfile = 0x83,
        eBIT_ClaspTypeMolar = 0x84,
        eBIT_ClaspTypePreMolar = 0x85,
        eBIT_ClaspTypeRing = 0x86,
        eBIT_ToolClaspFlipProfile = 0x87,


        eBIT_ToolReferenceJaw = 0x88,
        eBIT_ToolRemoveRefJaw = 0x89,
        eBIT_ToolReplaceRefJaw = 0x8A,
        eBIT_ToolRegisterRefJaw = 0x8B,

        eBIT_ToolBlockoutSubtract = 0x8C,
        eBIT_ToolBlockoutForm = 0x8D,
        eBIT_ToolBlockoutAdd = 0x8E,
        eBIT_ToolBlockoutSmooth = 0x8F,

        eBIT_ToolPrepareJawSubtract = 0x90,
        eBIT_ToolPrepareJawForm = 0x91,
        eBIT_ToolPrepareJawAdd = 0x92,
        eBIT_ToolPrepareJawSmooth = 0x93,

        eBIT_ToolLineReplaceSegment = 0x94,

        // SPD-00007693   Einzelnes Loch setzen
        eBIT_ToolPunchSingleHole = 0x95,

        // start denture design elements
        eBIT_ToolDefault = 0x96,
        eBIT_ToolEmptyBTN = 0x97,
        eBIT_ToolPartialShape = 0x98,

        eBIT_FullTray = 0x99,
        eBIT_FullTray_Line = 0x9A,
        eBIT_FullTray_Plane = 0x9B,

        eBIT_MichiganSplint = 0x9C,
        eBIT_MichiganSplint_Line = 0x9D,
        eBIT_MichiganSplint_Plane = 0x9E,

        eBIT_BitepatternSplint = 0x9F,
        eBIT_BitepatternSplint_Line = 0xA0,
        eBIT_BitepatternSplint_Plane = 0xA1,

        eBIT_BarOverwrap = 0xA2,
        eBIT_BarOverwrap_Line = 0xA3,
        eBIT_BarOverwrap_Plane = 0xA4,

        eBIT_RestorationKey = 0xA5,
        // end denture design elements

        eBIT_CreateLine = 0xA6,

        // new tools for trays and surface splints for dentures
        //SPD_00007665 changed name from CreatePlane to PlaceCutPlane
        eBIT_PlaceCutPlane = 0xA7,

        eBIT_SPD_ToolSplintSubtract = 0xA8,
        eBIT_SPD_ToolSplintForm = 0xA9,
        eBIT_SPD_ToolSplintAdd = 0xAA,
        eBIT_SPD_ToolSplintSmooth = 0xAB,

        eBIT_SPD_ToolSplintMichiganSubtract = 0xAC,
        eBIT_SPD_ToolSplintMichiganForm = 0xAD,
        eBIT_SPD_ToolSplintMichiganAdd = 0xAE,
        eBIT_SPD_ToolSplintMichiganSmooth = 0xAF,

        eBIT_SPD_ToolPaintHoles = 0xB0,
        eBIT_SPD_ToolPaintRetentions = 0xB1,
        eBIT_SPD_ToolPlaceHandle = 0xB2,
        eBIT_SPD_ToolEditHandle = 0xB3,
        eBIT_SPD_ToolPlaceImplantChimney = 0xB4,
        eBIT_SPD_ToolPlacePlaceHolderTooth = 0xB5,
        eBIT_SPD_ToolEditImplantChimney = 0xB6,
        eBIT_SPD_ToolEditPlaceHolderTooth = 0xB7,

        //SPD_00007693 Einzelnes Loch setzen
        eBIT_SPD_ToolPunchSingleHole = 0xB8,

        eBIT_SPD_TrayStopper = 0xB9,

        eBIT_SPD_ToolAddLabel = 0xBA,
        eBIT_SPD_ToolOpenJaw = 0xBB,
        eBIT_SPD_ToolAdaptSplint = 0xBC,

        eBIT_SPD_ChangeActiveJaw = 0xBD,
        eBIT_SPD_LoadCounterJaw = 0xBE,
        /// <summary>
        /// Each Edit entry in this group pairs with a placing entry defined earlier, for example
        /// EditFullTray (0xBF) pairs with FullTray (0x99).
        /// </summary>
        eBIT_EditFullTray = 0xBF,
        eBIT_EditMichiganSplint = 0xC0,
        eBIT_EditBitepatternSplint = 0xC1,

        eBIT_EditBarOverwrap = 0xC2,
        eBIT_EditRestorationKey = 0xC3,
        eBIT_SPD_EditTrayStopper = 0xC4,
        eBIT_SPD_EditHandle = 0xC5,
        eBIT_SPD_EditImplantChimney = 0xC6,
        eBIT_SPD_EditPlaceHolderTooth = 0xC7,

        eBIT_GM_ToolAddConnectors = 0xC8,    // AddConnectors for generic machines
        eBIT_GM_ToolCreateStumps = 0xC9,    // CreateStumps for generic machines
        eBIT_GM_ToolInsertDimAnalog = 0xCA,    // InsertDimAnalog for generic machines
        eBIT_GM_CleanModel = 0xCB,    // CleanModel for denture in generic machines
        eBIT_GM_CarveOutModel = 0xCC,    // CarveOutModel for denture in generic machines
        eBIT_GM_ToolAddLabel = 0xCD,    // AddLabel for denture in generic machines
        eBIT_GM_SwitchScanBodyActiveJaw = 0xCE,
        eBIT_GM_SwitchScanBodyCounterJaw = 0xCF,

        // tools for bioJaw module
        eBIT_ToolBioJawInteractivePositioning = 0xD0,
        eBIT_ToolBioJawMorphology = 0xD1,

        eBIT_ToolSmileDesignLoadPicture = 0xD2,
        eBIT_ToolSmileDesignFeaturePoints = 0xD3,
        eBIT_ToolSmileDesignLatheralCanthiDistance = 0xD4,
        eBIT_ToolSmileDesignGuideline = 0xD5,

        /// <summary>
        /// The entries from here on have no explicit value and continue after 0xD5:
        /// ModelAnalysisFeatures is 0xD6 and VirtualSeatingDeleteLayer is 0xF4. Inserting an entry
        /// anywhere below this point renumbers every entry after it.
        /// </summary>
        eBIT_ToolModelAnalysisFeatures,
        eBIT_ToolModelAnalysisStopLines,

        eBIT_ToolStackDesignConnector,

        eBIT_ToolStackDesignConnectorAdd,
        eBIT_ToolStackDesignConnectorRemove,
        eBIT_ToolStackDesignConnectorMove,

        eBIT_ToolStackDesignPositionMove,
        eBIT_ToolStackDesignPositionTilt,

        eBIT_ToolStackSinterSupport,

        eBIT_ToolStackMillQuality,

        eBIT_ToolDrillTemplateTrim,

        eBIT_ToolStackZPosition,

        eBIT_EditBaseLine,
        eBIT_PickScanbody,

        // ModelGenerator
        eBIT_ToolCopyLine,
        eBIT_ToolPickPoint,

        eBIT_ToolDrillTemplateSnapIn,

        eBIT_ToolDrillKeySupport,

        eBIT_ToolDrillTemplateBlock,

        eBIT_ToolSeatingArea,
        eBIT_ToolPreparationAnalysis,
        eBIT_ToolGingivaShape,

        eBIT_ToolInspectionWindow,
        eBIT_ToolNothing,
        eBIT_ToolReset,
        eBIT_ToolUndo,
        eBIT_ToolClose,
        eBIT_ToolSlider,

        eBIT_VirtualSeatingSeatLayer,
        eBIT_VirtualSeatingSwitchLayer,
        eBIT_VirtualSeatingDeleteLayer,
    };


    /// <summary>
    /// Each value equals its rate in baud, so (int)eBR_9600 can be passed directly wherever a
    /// numeric baud rate is expected. The list is not contiguous, so do not step through it by
    /// index.
    /// </summary>
    public enum SiEBaudRates
    {
        eBR_50 = 50, // 50 baud
        eBR_300 = 300, // 300 baud
        eBR_1200 = 1200, // 1200 baud
        eBR_2400 = 2400, // 2400 baud
        eBR_4800 = 4800, // 4800 baud
        eBR_9600 = 9600, // 9600 baud
        eBR_19200 = 19200, // 19200 baud
        eBR_38400 = 38400, // 38400 baud
        eBR_57600 = 57600, // 57600 baud
        eBR_115200 = 115200, // 115200 baud
        eBR_230400 = 230400,
        eBR_460800 = 460800,
        eBR_500000 = 500000, // 500000 baud

    }


    /// <summary>
    /// The only values are -1, 2 and 6. Nothing is defined between them.
    /// </summary>
    public enum SiEBlockStatusIcon
    {
        eBSI_Ignore = -1,
        eBSI_Warning = 2,
        eBSI_Default = 6
    };


    /// <summary>
    /// Unknown is 0, so an unset case type reads as "no such case".
    /// </summary>
    public enum SiECaseInfoType
    {
        eCIT_Unknown = 0, // no such case
        eCIT_Case = 1, // Case
        eCIT_Video = 2, // inLab Video
        eCIT_Picture = 3, // inLab Picture
    }


    /// <summary>
    /// Two values mean the load is permitted: Allowed (0) and Allowed_Connect (8). A test that
    /// compares only against Allowed treats Connect customers as denied. Ignore (-1) means no check
    /// result.
    /// </summary>
    public enum SiECaseLoadPermission
    {
        eCLP_Ignore = -1,
        eCLP_Allowed = 0,			// everything is fine
        eCLP_Denied_PAYG = 1,		// pay as you go limit exceeded
        eCLP_Denied_ACDI = 2,		// case was created on a different system
        eCLP_Denied_Portal = 3,		// no/incorrect license for portal package
        eCLP_Denied_InLab = 4,		// no/incorrect license for inlab package
        eCLP_Denied_Cerec = 5,		// no/incorrect license for cerec package
        eCLP_Denied_Connect = 6,    // no/incorrect license for connect package
        eCLP_Denied_Unknown = 7,	// unknown reason
        eCLP_Allowed_Connect = 8,   // everything is fine for connect customers
        /// <summary>
        /// The value 9 follows Allowed_Connect (8), so the Denied reasons do not occupy one
        /// contiguous range.
        /// </summary>
        eCLP_Denied_CerecPremium = 9    // not able to load case without Premium-license
    };


    /// <summary>
    /// The values run from 0 to 5, and Ignore is 0.
    /// </summary>
    public enum SiECerecGuideType
    {
        eCGT_Ignore = 0,
        eCGT_CerecGuide = 1,
        eCGT_CerecMCXL = 2,
        eCGT_inLabDMU = 3,
        eCGT_SLAExport = 4,
        eCGT_CerecMCX = 5,
    }


    /// <summary>
    /// The sign gives the direction of the deviation, and NoDeviation is 0. Ignore (-2) lies
    /// outside the -1 to 1 range and means no value.
    /// </summary>
    public enum SiEColorDeviation
    {
        eCD_Ignore = -2,
        eCD_Decrease = -1, //e.g. too much red
        eCD_NoDeviation = 0,
        eCD_Increase = 1
    }


    /// <summary>
    /// ConfigUnknown (0) stands for the general settings page, not an error.
    /// </summary>
    public enum SiEConfig
    {
        eC_ConfigUnknown = 0, //general settings
        eC_Parameters = 1,
        eC_Devices = 2,
        eC_Network = 3,
        eC_Interface = 4,
        eC_Options = 5,
        eC_Plugins = 6,
        eC_Settings = 7,
        eC_OpenCaseApps = 8,
    };


    /// <summary>
    /// The values run continuously from 0 to 27. The two GM export entries, single STL and multi
    /// STL, are separate options rather than one switch.
    /// </summary>
    public enum SiEConfigOptions
    {
        eCO_OdontogramUSA = 0, // Odontogram which represent the dental tooth numbers
        eCO_OpenConnectPortal = 1,  // Flag for connect portal
        eCO_ShowParameterBeforeRestorationCalculation = 2,
        eCO_ActivateBiteRegistration = 3,
        eCO_WarningMessages = 4,
        eCO_SidexisDatabase = 5,
        eCO_RestorationCalculation = 6,
        eCO_ToolAid = 7,
        eCO_Language = 8,
        eCO_AutoPrintLegend = 9,
        eCO_ShowLegendAfterMill = 10,
        eCO_AutoGenerateStackName = 11,
        eCO_AutoAddToStack = 12,
        eCO_AutoPosition = 13,
        eCO_VirtualArticulator = 14,
        eCO_SmileDesign = 15,
        eCO_PrepCheckVisualizationMode = 16,
        eCO_PrepCheckVisualizationModeDisabled = 17,
        eCO_VirtualSeating = 18,
        eCO_ActivateShaping = 19,
        eCO_ConfigMaterial = 20,
        eCO_ActivateDMU = 21,
        eCO_DefineGenericMachines = 22,
        eCO_EvvovikServer = 23,
        eCO_MaterialFavorits = 24,
        eCO_ActivateFurnaceUSB = 25,
        eCO_GM_ExportSingleSTL = 26,
        eCO_GM_ExportMultiSTL = 27,
    }


    #endregion
}
