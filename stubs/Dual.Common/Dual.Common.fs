// Stand-in for the maker's common libraries (Dual.Common.*), which are not available here.
// It holds only the members that the project's code calls, each doing the plain work its name says.
namespace Dual.Common.Core

open System.Windows.Forms

type MessageBoxHelper =
    /// A plain message box with an OK button.
    static member Show(text: string, caption: string, icon: MessageBoxIcon) : DialogResult =
        MessageBox.Show(text, caption, MessageBoxButtons.OK, icon)

namespace Dual.Common.Core.FS

open System

module Log4NetWrapper =
    /// Logs the message to standard error, then throws it as an exception.
    let failwithlog<'T> (msg: string) : 'T =
        eprintfn "%s" msg
        failwith msg

module DU =
    /// Some enum value when v is defined in the enum 'T, else None.
    let tryGetEnumValue<'T> (v: int) : 'T option =
        if Enum.IsDefined(typeof<'T>, v) then Some(Enum.ToObject(typeof<'T>, v) :?> 'T) else None

module PreludeAdhocPolymorphism =
    /// `FAdhoc_map $ xs` is a map function over the array xs.
    type FAdhoc_map =
        | FAdhoc_map
        static member ($) (FAdhoc_map, xs: 'a[]) = fun (f: 'a -> 'b) -> Array.map f xs

[<AutoOpen>]
[<CompilationRepresentation(CompilationRepresentationFlags.ModuleSuffix)>]
module StringExt =
    let isNullOrEmpty (s: string) = String.IsNullOrEmpty s
