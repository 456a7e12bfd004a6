/*
 * Holds one tool's data, with every value as a string. It has the same fourteen property names as
 * the Tool class nested in ConDevice, including life, workpiece count and wear, each with warn and
 * target limits.
 */
namespace HEIDENHAIN.body
{
    public class ResponseToolData
    {
        public string number { get; set; }
        public string name { get; set; }
        public string warnLife { get; set; }
        public string targetLife { get; set; }
        public string workPiece { get; set; }
        public string workPieceWarn { get; set; }
        public string workPieceTarget { get; set; }
        public string wear { get; set; }
        public string wearWarn { get; set; }
        public string wearTarget { get; set; }
        public string sisterNo { get; set; }
        public string toolEdgeNo { get; set; }
        public string toolPosition { get; set; }
        public string toolRadius { get; set; }
    }
}
