/*
 * Group held as hashes: active and default member hashes, plus hash lists per component key.
 */
using System.Collections.Generic;

namespace FENVALIX.QJO.Components
{
    public interface IQJGroup : IQJObject
    {
        int ActiveComponentHash { get; set; }
        int DefaultComponentHash { get; set; }
        Dictionary<string, List<int>> ComponentHashes { get; set; }
    }
}
