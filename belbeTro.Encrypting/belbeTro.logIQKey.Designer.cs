namespace belbeTro.Encrypting {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class belbeTro_logIQKey {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal belbeTro_logIQKey() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("belbeTro.Encrypting.belbeTro.logIQKey", typeof(belbeTro_logIQKey).Assembly);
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
        
        internal static string _DirExists {
            get {
                return ResourceManager.GetString("_DirExists", resourceCulture);
            }
        }
        
        internal static string _FileExists {
            get {
                return ResourceManager.GetString("_FileExists", resourceCulture);
            }
        }
        
        internal static string actionCanceled {
            get {
                return ResourceManager.GetString("actionCanceled", resourceCulture);
            }
        }
        
        internal static string actionCompletedSuccessfully {
            get {
                return ResourceManager.GetString("actionCompletedSuccessfully", resourceCulture);
            }
        }
        
        internal static string AllFiles {
            get {
                return ResourceManager.GetString("AllFiles", resourceCulture);
            }
        }
        
        internal static string belbeTro {
            get {
                return ResourceManager.GetString("belbeTro", resourceCulture);
            }
        }
        
        internal static string belbeTroOverwrite {
            get {
                return ResourceManager.GetString("belbeTroOverwrite", resourceCulture);
            }
        }
        
        internal static string buttonConfirmPasswordOK {
            get {
                return ResourceManager.GetString("buttonConfirmPasswordOK", resourceCulture);
            }
        }
        
        internal static string buttonSelectDestination {
            get {
                return ResourceManager.GetString("buttonSelectDestination", resourceCulture);
            }
        }
        
        internal static string DecryptingFile_ {
            get {
                return ResourceManager.GetString("DecryptingFile_", resourceCulture);
            }
        }
        
        internal static string DestFileExists {
            get {
                return ResourceManager.GetString("DestFileExists", resourceCulture);
            }
        }
        
        internal static string Dir_ {
            get {
                return ResourceManager.GetString("Dir_", resourceCulture);
            }
        }
        
        internal static string DoYouWishToUnzip {
            get {
                return ResourceManager.GetString("DoYouWishToUnzip", resourceCulture);
            }
        }
        
        internal static string EncryptingFile_ {
            get {
                return ResourceManager.GetString("EncryptingFile_", resourceCulture);
            }
        }
        
        internal static string File_ {
            get {
                return ResourceManager.GetString("File_", resourceCulture);
            }
        }
        
        internal static string FileDoesNotExist {
            get {
                return ResourceManager.GetString("FileDoesNotExist", resourceCulture);
            }
        }
        
        internal static string FormNameDecrypt {
            get {
                return ResourceManager.GetString("FormNameDecrypt", resourceCulture);
            }
        }
        
        internal static string FormNameEncrypt {
            get {
                return ResourceManager.GetString("FormNameEncrypt", resourceCulture);
            }
        }
        
        internal static string InvalidPassword {
            get {
                return ResourceManager.GetString("InvalidPassword", resourceCulture);
            }
        }
        
        internal static string labelActionDescriptionDecrypt {
            get {
                return ResourceManager.GetString("labelActionDescriptionDecrypt", resourceCulture);
            }
        }
        
        internal static string labelActionDescriptionEncrypt {
            get {
                return ResourceManager.GetString("labelActionDescriptionEncrypt", resourceCulture);
            }
        }
        
        internal static string labelChangeDestFile {
            get {
                return ResourceManager.GetString("labelChangeDestFile", resourceCulture);
            }
        }
        
        internal static string labelConfirmPassword {
            get {
                return ResourceManager.GetString("labelConfirmPassword", resourceCulture);
            }
        }
        
        internal static string labelPassword {
            get {
                return ResourceManager.GetString("labelPassword", resourceCulture);
            }
        }
        
        internal static string labelPercentCompleted {
            get {
                return ResourceManager.GetString("labelPercentCompleted", resourceCulture);
            }
        }
        
        internal static string labelTextToAdvertise {
            get {
                return ResourceManager.GetString("labelTextToAdvertise", resourceCulture);
            }
        }
        
        internal static string logIQKeyfiles {
            get {
                return ResourceManager.GetString("logIQKeyfiles", resourceCulture);
            }
        }
        
        internal static string NotatypIQFile {
            get {
                return ResourceManager.GetString("NotatypIQFile", resourceCulture);
            }
        }
        
        internal static string PasswordsNotMatch {
            get {
                return ResourceManager.GetString("PasswordsNotMatch", resourceCulture);
            }
        }
        
        internal static string TheDecryptedFilesOrDirs_ {
            get {
                return ResourceManager.GetString("TheDecryptedFilesOrDirs_", resourceCulture);
            }
        }
        
        internal static string Unziping_ {
            get {
                return ResourceManager.GetString("Unziping_", resourceCulture);
            }
        }
        
        internal static string Zip {
            get {
                return ResourceManager.GetString("Zip", resourceCulture);
            }
        }
        
        internal static string Ziping_ {
            get {
                return ResourceManager.GetString("Ziping_", resourceCulture);
            }
        }
    }
}
