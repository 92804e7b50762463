/*
 * Builds a static table from integer codes to message strings when the type is first used, and
 * wraps one code, one message and one close flag in each Error instance. The static constructor
 * fills ErrorDictionary from ErrorCodes, from LibFWupdater's constants, from two ArrayStore values
 * and from LibDualSenseEdgeProfile's constants, taking each text from
 * StringResources.LookupString. Instances never read the table themselves.
 */
using System.Collections.Generic;
using NorraLix.DualSenseEdgeProfile;

namespace NorraLix.Model
{
    /// <summary>
    /// After construction only CloseApp can change, because it is a public field, while Code and
    /// Message are read-only.
    /// </summary>
    public class Error
    {   
        /// <summary>
        /// Codes from every source share one int key space. Reading an unlisted code with the
        /// indexer throws KeyNotFoundException, while TryGetValue returns false instead.
        /// </summary>
        public static Dictionary<int, string> ErrorDictionary;        
        public string Message { get { return message; } }
        public string Code { get { return code; } }

        public bool CloseApp;

        /// <summary>
        /// Both default to empty, but the constructor always overwrites them, so null arguments
        /// give null properties.
        /// </summary>
        string message = "";
        string code    = "";


        public Error(string code, string message, bool close)
        {
            this.code      = code;
            this.message   = message;
            this.CloseApp = close;
        }
        /// <summary>
        /// Runs once, before the first use of a static member or the first instance. An exception
        /// from LookupString would surface as TypeInitializationException and leave the type
        /// unusable.
        /// </summary>
        static Error()
        {
            // Entries are set with the indexer, not Add, so when two sources share an integer
            // value the later line replaces the earlier message instead of throwing.
            ErrorDictionary = new Dictionary<int, string>();

            // These two go in first, so any later constant equal to -1 or 5 replaces their
            // messages.
            ErrorDictionary[ErrorCodes.ErrorCode15] = StringResources.LookupString(32146);
            ErrorDictionary[ErrorCodes.ErrorCode16] = StringResources.LookupString(32178);
            // These fourteen keys cover 210 through 223 in order.
            ErrorDictionary[ErrorCodes.ErrorCode01] = StringResources.LookupString(16966);
            ErrorDictionary[ErrorCodes.ErrorCode02] = StringResources.LookupString(16970);
            ErrorDictionary[ErrorCodes.ErrorCode03] = StringResources.LookupString(16990);
            ErrorDictionary[ErrorCodes.ErrorCode04] = StringResources.LookupString(17023);
            ErrorDictionary[ErrorCodes.ErrorCode05] = StringResources.LookupString(16899);
            ErrorDictionary[ErrorCodes.ErrorCode06] = StringResources.LookupString(16859);
            ErrorDictionary[ErrorCodes.ErrorCode07] = StringResources.LookupString(16879);
            ErrorDictionary[ErrorCodes.ErrorCode08] = StringResources.LookupString(16883);
            ErrorDictionary[ErrorCodes.ErrorCode09] = StringResources.LookupString(16807);
            ErrorDictionary[ErrorCodes.ErrorCode10] = StringResources.LookupString(8702);
            ErrorDictionary[ErrorCodes.ErrorCode11] = StringResources.LookupString(8578);
            ErrorDictionary[ErrorCodes.ErrorCode12] = StringResources.LookupString(8598);
            ErrorDictionary[ErrorCodes.ErrorCode13] = StringResources.LookupString(8619);
            ErrorDictionary[ErrorCodes.ErrorCode14] = StringResources.LookupString(9790);
            
            // Libfwupdater

            /* Write Header */

            ErrorDictionary[LibFWupdater.HEADER_CMAC_CHECK_ERROR               ] = StringResources.LookupString(9940);
            ErrorDictionary[LibFWupdater.HEADER_VERSION_CHECK_ERROR            ] = StringResources.LookupString(9974);
            ErrorDictionary[LibFWupdater.HEADER_CAPABILITY_INFO_ERROR          ] = StringResources.LookupString(9865);
            ErrorDictionary[LibFWupdater.HEADER_FLASH_ERASE_ERROR              ] = StringResources.LookupString(9885);
            ErrorDictionary[LibFWupdater.HEADER_INFO_NOT_RECEIVED              ] = StringResources.LookupString(9889);
            ErrorDictionary[LibFWupdater.HEADER_COMMON_PARAM_ERROR             ] = StringResources.LookupString(9909);
            ErrorDictionary[LibFWupdater.HEADER_OTHER_ERROR                    ] = StringResources.LookupString(10235);
            ErrorDictionary[LibFWupdater.HEADER_REPORT_ERROR                   ] = StringResources.LookupString(9282);

            /* Write Firmware Image */

            ErrorDictionary[LibFWupdater.WRITE_IMAGE_FLASH_WRITE_ERROR     ] = StringResources.LookupString(10817);
            ErrorDictionary[LibFWupdater.WRITE_UPDATE_NOT_STARTED          ] = StringResources.LookupString(10853);
            ErrorDictionary[LibFWupdater.WRITE_IMAGE_COMMON_PARAM_ERROR    ] = StringResources.LookupString(10768);
            ErrorDictionary[LibFWupdater.WRITE_IMAGE_OTHER_ERROR           ] = StringResources.LookupString(15875);
            ErrorDictionary[LibFWupdater.WRITE_IMAGE_REPORT_ERROR          ] = StringResources.LookupString(15903);

            /* Verify Firmware */

            ErrorDictionary[LibFWupdater.VERIFY_HEADER_CMAC_CHECK_ERROR    ] = StringResources.LookupString(15925);
            ErrorDictionary[LibFWupdater.VERIFY_HEADER_VERSION_CHECK_ERROR ] = StringResources.LookupString(16035);
            ErrorDictionary[LibFWupdater.VERIFY_CAPABILITY_INFO_ERROR      ] = StringResources.LookupString(16230);
            ErrorDictionary[LibFWupdater.VERIFY_FW_BODY_CMAC_CHECK_ERROR   ] = StringResources.LookupString(16147); 
            ErrorDictionary[LibFWupdater.VERIFY_COMMON_PARAM_ERROR         ] = StringResources.LookupString(16167);
            ErrorDictionary[LibFWupdater.VERIFY_OTHER_ERROR                ] = StringResources.LookupString(16171);   
            ErrorDictionary[LibFWupdater.VERIFY_REPORT_ERROR               ] = StringResources.LookupString(16191);      

            /* Update finalize */

            ErrorDictionary[LibFWupdater.FINALIZE_REPORT_ERROR             ] = StringResources.LookupString(16361);
            // These two keys come from ArrayStore when the constructor runs, not from named
            // constants, so their values alone decide whether they overwrite an earlier entry.
            ErrorDictionary[ArrayStore.GetInt(27)                          ] = StringResources.LookupString(16381);
            ErrorDictionary[ArrayStore.GetInt(28)                          ] = StringResources.LookupString(16285);

            // From here the keys come from LibDualSenseEdgeProfile: reading a profile, then
            // writing one and its result checks, then deleting.
            ErrorDictionary[LibDualSenseEdgeProfile.GET_EDGE_PROFILE_REPORT_ERROR]          = StringResources.LookupString(16289);
            ErrorDictionary[LibDualSenseEdgeProfile.GET_EDGE_PROFILE_TRANSMISSION_ERROR]    = StringResources.LookupString(15365);
            ErrorDictionary[LibDualSenseEdgeProfile.GET_EDGE_PROFILE_EMPTY_SLOT_ERROR]      = StringResources.LookupString(15369);
            ErrorDictionary[LibDualSenseEdgeProfile.GET_EDGE_PROFILE_INCORRECT_DATA_ERROR]  = StringResources.LookupString(15389);

            ErrorDictionary[LibDualSenseEdgeProfile.SET_EDGE_PROFILE_REPORT_ERROR]          = StringResources.LookupString(15393);
            // The number passed to LookupString only selects the text and is separate from the
            // key, so LookupString(210) here has no tie to ErrorCode01, whose key is also 210.
            ErrorDictionary[LibDualSenseEdgeProfile.SET_EDGE_PROFILE_RESULT_EXEC_ERROR]     = StringResources.LookupString(210);

            ErrorDictionary[LibDualSenseEdgeProfile.SET_EDGE_PROFILE_RESULT_NOT_ENOUGH_DATA_ERROR]  
                = StringResources.LookupString(137);
            ErrorDictionary[LibDualSenseEdgeProfile.SET_EDGE_PROFILE_RESULT_CRC_ERROR]  
                = StringResources.LookupString(353);
            ErrorDictionary[LibDualSenseEdgeProfile.SET_EDGE_PROFILE_RESULT_OTHER_ERROR]            
                = StringResources.LookupString(64475);

            // Each parameter-check result for a write gets its own message, grouped here by the
            // section of the profile it names.
            ErrorDictionary[LibDualSenseEdgeProfile.SET_EDGE_PROFILE_RESULT_PARAM_STICK_ERROR]          = StringResources.LookupString(64406);
            ErrorDictionary[LibDualSenseEdgeProfile.SET_EDGE_PROFILE_RESULT_PARAM_TRIGGER_ERROR]        = StringResources.LookupString(64410);
            ErrorDictionary[LibDualSenseEdgeProfile.SET_EDGE_PROFILE_RESULT_PARAM_VIBRATION_ERROR]      = StringResources.LookupString(64430);

            ErrorDictionary[LibDualSenseEdgeProfile.SET_EDGE_PROFILE_RESULT_PARAM_TRIGGER_EFFECT_ERROR] = StringResources.LookupString(64434);
            ErrorDictionary[LibDualSenseEdgeProfile.SET_EDGE_PROFILE_RESULT_PARAM_BUTTON_MAP_ERROR]     = StringResources.LookupString(63558);
            ErrorDictionary[LibDualSenseEdgeProfile.SET_EDGE_PROFILE_RESULT_PARAM_DISABLE_BUTTON_ERROR] = StringResources.LookupString(63562);

            ErrorDictionary[LibDualSenseEdgeProfile.SET_EDGE_PROFILE_RESULT_PARAM_VERSION_ERROR]        = StringResources.LookupString(63581);
            // Last entry, so the table is complete once the constructor returns and is only
            // changed later by code that writes to the public field.
            ErrorDictionary[LibDualSenseEdgeProfile.DELETE_EDGE_PROFILE_REPORT_ERROR]                   = StringResources.LookupString(63584);
        }
    }
}
