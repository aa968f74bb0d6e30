/*
 * Gives a list of FPContentsFileInfo entries its own type name, adding no members.
 */
using System.Collections.Generic;

namespace BRIROREN
{
    public class FPContentsList: List<FPContentsFileInfo>
    {
    }
}
