namespace TORVITRA.Core.Toolboxes
{
    /// <summary>
    /// One item of a toolbox. An item with a ReplaceID n replaces the item whose ID is -n.
    /// </summary>
    public class ToolboxRec
    {
        #region Properties

        public int ID { get; set; }
        public int? ReplaceID { get; set; }
        #endregion

    }
}
