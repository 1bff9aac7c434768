// Stand-in for the highlighting image effect asset (HighlightingEffect): renders no highlight; holds
// only the static list that RENLETEC_WorldManager clears when a level is left.
using System.Collections.Generic;

public class HighlightingEffect
{
    public static List<HighlightingEffect> isRenderImage_list = new List<HighlightingEffect>();
}
