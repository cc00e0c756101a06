/*
 * Pairs a choice element's name with the procedure chosen through it; ToString gives "B1 ->
 * GoLeft" as seen in WaitReaction output.
 */
namespace BrateVo.Drama
{
    public class SelectionItemLoadProcedure
    {
        public string ElementName { get; set; }
        public string ProcedureName { get; set; }

        public override string ToString() => $"{ElementName} -> {ProcedureName}";
    }
}
