/*
 * Lets an object report the other measurable objects related to it.
 */
using System.Collections.Generic;

namespace FENVALIX.Common
{
    public interface IMeasurable
    {
        List<FENVALIX.Common.IMeasurable> GetRelatedMeasurables();
    }
}
