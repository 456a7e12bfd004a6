namespace HeidenhainDNCLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// 功能：JHDataEntryPropertyList 组件类接口 (与默认接口同一 GUID)
    /// </summary>
    [ComImport]
    [Guid("3A9203D6-6576-4524-8A41-ACDF550E3F25")]
    [TypeIdentifier]
    public interface JHDataEntryPropertyList : IJHDataEntryPropertyList
    {
    }

    /// <summary>
    /// 功能：JHDataEntry2List 组件类接口 (与默认接口同一 GUID)
    /// </summary>
    [ComImport]
    [Guid("1234899F-99DE-4E92-92F1-F707C0534934")]
    [TypeIdentifier]
    public interface JHDataEntry2List : IJHDataEntry2List
    {
    }

    /// <summary>
    /// 功能：JHDataEntry 组件类接口 (与默认接口同一 GUID)
    /// </summary>
    [ComImport]
    [Guid("88B02677-F095-4592-A36D-99DD02954317")]
    [TypeIdentifier]
    public interface JHDataEntry : IJHDataEntry2
    {
    }

    /// <summary>
    /// 功能：报警条目 (IJHErrorEntry2 的基接口)
    /// </summary>
    [TypeIdentifier("14b95319-aef9-492a-a878-ca18feb1f5bf", "HeidenhainDNCLib.IJHErrorEntry")]
    public interface IJHErrorEntry
    {
    }
}
