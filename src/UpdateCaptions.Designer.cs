using System.Text;
using System.Windows.Forms;

namespace DorriRel {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class UpdateCaptions {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UpdateCaptions() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new SingleAssemblyComponentResourceManager(typeof(UpdateCaptions));
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string i_Can_be_manually_updated {
            get {
                return ResourceManager.GetString("i_Can_be_manually_updated", resourceCulture);
            }
        }
        
        internal static string i_Procedures_for_the_replacement_BriviNor {
            get {
                return ResourceManager.GetString("i_Procedures_for_the_replacement_BriviNor", resourceCulture);
            }
        }
        
        internal static string i_Update_file_error {
            get {
                return ResourceManager.GetString("i_Update_file_error", resourceCulture);
            }
        }
        
        internal static string l_downlaod_state_format {
            get {
                return ResourceManager.GetString("l_downlaod_state_format", resourceCulture);
            }
        }
        
        internal static string m_delete_file {
            get {
                return ResourceManager.GetString("m_delete_file", resourceCulture);
            }
        }
        
        internal static string m_delete_using_file_error {
            get {
                return ResourceManager.GetString("m_delete_using_file_error", resourceCulture);
            }
        }
        
        internal static string m_Directory_is_not_correct {
            get {
                return ResourceManager.GetString("m_Directory_is_not_correct", resourceCulture);
            }
        }
        
        internal static string m_error {
            get {
                return ResourceManager.GetString("m_error", resourceCulture);
            }
        }
        
        internal static string m_new_version {
            get {
                return ResourceManager.GetString("m_new_version", resourceCulture);
            }
        }
        
        internal static string m_new_version_tip {
            get {
                return ResourceManager.GetString("m_new_version_tip", resourceCulture);
            }
        }
        
        internal static string m_No_files_need_to_be_updated {
            get {
                return ResourceManager.GetString("m_No_files_need_to_be_updated", resourceCulture);
            }
        }
        
        internal static string m_Not_found_BriviNor {
            get {
                return ResourceManager.GetString("m_Not_found_BriviNor", resourceCulture);
            }
        }
        
        internal static string m_Not_have_access_to {
            get {
                return ResourceManager.GetString("m_Not_have_access_to", resourceCulture);
            }
        }
        
        internal static string m_Not_support_this_operation {
            get {
                return ResourceManager.GetString("m_Not_support_this_operation", resourceCulture);
            }
        }
        
        internal static string m_Path_is_too_long {
            get {
                return ResourceManager.GetString("m_Path_is_too_long", resourceCulture);
            }
        }
        
        internal static string m_Please_exit_the_main_program_try_again {
            get {
                return ResourceManager.GetString("m_Please_exit_the_main_program_try_again", resourceCulture);
            }
        }
        
        internal static string m_Prompted_to_update {
            get {
                return ResourceManager.GetString("m_Prompted_to_update", resourceCulture);
            }
        }
        
        internal static string m_System_i_currently_running_more_than_one_brivinor_exe_turn_off_the_other_try_keep_one {
            get {
                return ResourceManager.GetString("m_System_i_currently_running_more_than_one_brivinor_exe_turn_off_the_other_try_kee" +
                        "p_one", resourceCulture);
            }
        }
        
        internal static string m_The_download_is_complete_it_update {
            get {
                return ResourceManager.GetString("m_The_download_is_complete_it_update", resourceCulture);
            }
        }
        
        internal static string m_Unknown_error {
            get {
                return ResourceManager.GetString("m_Unknown_error", resourceCulture);
            }
        }
        
        internal static string m_update_failed {
            get {
                return ResourceManager.GetString("m_update_failed", resourceCulture);
            }
        }
        
        internal static string m_Updated_successfully {
            get {
                return ResourceManager.GetString("m_Updated_successfully", resourceCulture);
            }
        }
        
        internal static string m_Warning {
            get {
                return ResourceManager.GetString("m_Warning", resourceCulture);
            }
        }
    }
}
