/*
 * Flag-marked enum naming two document relations: parents and children.
 */
using System;
using TorvaTor.Tools;

namespace TorvaTor.Documents
{
    [Flags]
    public enum DocumentRelation
    {
        /// <summary>
        /// Takes the implicit value zero; Children is one.
        /// </summary>
        Parents,
        Children
    }
}
