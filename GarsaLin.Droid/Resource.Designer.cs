#pragma warning disable 1591

namespace GarsaLin.Droid {
    
    
    /// <summary>
    ///  リソースクラス リソース識別子        は、「ビルド」でこのクラスに対して自動作成
    /// </summary>
    /// <remarks>
    ///  AUTO-GENERATED Class.Do not edit.
    /// </remarks>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.1.0.5")]
    public partial class Resource {
        static Resource() {
            global::Android.Runtime.ResourceIdManager.UpdateIdValues();
        }
    }
}
#pragma warning restore 1591
