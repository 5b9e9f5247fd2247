using System;
using System.Collections.Generic;

namespace FENVALIX.House
{
    /// <summary>
    /// A saved house (version 3): its id, its corner points and every other model. The models are
    /// written with their type names, so objectList reads back as the concrete models.
    /// </summary>
    public class HouseData
    {
        public int version = 3;
        public Guid houseId;
        public List<PointModel> pointModels = new List<PointModel>();
        public List<IModel> objectList = new List<IModel>();
    }
}
