using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security;
using System.Security.Permissions;


namespace mshtml 
{
    /// <summary>
    /// TypeIdentifier with this Guid makes this local interface stand for the COM IHTMLElement, so
    /// only the members declared here can be called.
    /// </summary>
    [ComImport, Guid("3050f1FF-98B5-11CF-BB82-00AA00BDCE0B"), TypeIdentifier]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHTMLElement
    {
        string innerHTML
        {
            // Both accessors carry the same DispId so getting and setting reach one COM property.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(-2147417086)]
            get;
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            [DispId(-2147417086)]
            set;
        }
    }

    /// <summary>
    /// Declares only the members this tool uses; the Guid must stay unchanged for the cast from a
    /// live document to succeed.
    /// </summary>
    [ComImport, Guid("332C4425-26CB-11D0-B483-00C04FD90119"), TypeIdentifier]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHTMLDocument2 : IHTMLDocument
    {
        IHTMLElement body
        {
            [DispId(1004)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        object bgColor
        {
            [DispId(-501)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            [DispId(-501)]
            set;
        }
        /// <summary>
        /// The params array lets several HTML strings be written in one call.
        /// </summary>
        [DispId(1054)]
        void write([In] params object[] psarray);
        /// <summary>
        /// showUI defaults to false.
        /// </summary>
        [DispId(1065)]
        bool execCommand([In, MarshalAs(UnmanagedType.BStr)] string cmdID, [In, Optional, DefaultParameterValue(false)] bool showUI, [MarshalAs(UnmanagedType.Struct), In, Optional] object value);

	}

    /// <summary>
    /// The base interface of IHTMLDocument2; none of its members are called.
    /// </summary>
    [ComImport, Guid("626FC520-A41E-11CF-A731-00A0C9082637"), TypeIdentifier]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHTMLDocument
    {
    }

    /// <summary>
    /// "new HTMLDocument()" creates the MSHTML document object (HTMLDocumentClass) off screen;
    /// callers cast it to IHTMLDocument2. The members are reached through IDispatch by their
    /// DispIds, since these interfaces declare only the members called, not the full vtables.
    /// </summary>
    [ComImport, Guid("3050F55F-98B5-11CF-BB82-00AA00BDCE0B"), CoClass(typeof(HTMLDocumentClass))]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface HTMLDocument : IHTMLDocument2
    {
    }

    [ComImport, Guid("25336920-03F9-11CF-8FD0-00AA00686F13"), ClassInterface(ClassInterfaceType.None)]
    public class HTMLDocumentClass
    {
    }
}
