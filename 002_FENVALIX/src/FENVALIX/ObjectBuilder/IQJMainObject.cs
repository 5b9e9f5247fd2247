/*
 * Main context that components point back to through SetMainContext, holding a versioned set of
 * components that can be serialised to a string and looked up by key, by key and hash, or by key
 * with a predicate. It also manages slot groups and material groups: slots, parts, material parts
 * and materials are added to or removed from a group through it, and groups can be renamed or
 * deleted.
 */
using System;
using System.Collections.Generic;

namespace FENVALIX.ObjectBuilder
{
    public interface IQJMainObject : IQJObject
    {
        int Version { get; set; }
        string Serialise();
        void UpdateHash(int newHash);
        IQJObject GetComponentByHash(string componentKey, int hash);
        List<IQJObject> GetComponents(string componentKey);
        List<IQJObject> GetComponents(string componentKey, Predicate<IQJObject> condition);
        /// <summary>
        /// Array overloads gather components across several keys in one call.
        /// </summary>
        List<IQJObject> GetComponents(string[] componentKeys);
        List<IQJObject> GetComponents(string[] componentKeys, Predicate<IQJObject> condition);
        void AddComponent(IQJObject c, object obj = null);
        void RemoveComponent(IQJObject c);
        bool RenameSlotGroup(IQJGroup sg, string newName);
        void AddSlotToGroup(IQJObject s, IQJGroup sg);
        void RemoveSlotFromGroup(IQJObject s, IQJGroup sg);
        void AddPartToGroup(IQJPart p, IQJGroup sg);
        void RemovePartFromGroup(IQJPart p, IQJGroup sg);
        void DeleteSlotGroup(IQJGroup sg);
        void AddMaterialPartToGroup(IQJObject mp, IQJGroup mg);
        void RemoveMaterialPartFromGroup(IQJObject mp, IQJGroup mg);
        void AddMaterialToGroup(MaterialComponent mat, IQJGroup mg);
        void RemoveMaterialFromGroup(MaterialComponent mat, IQJGroup mg);
        void DeleteMaterialGroup(IQJGroup mg);
        IEnumerable<IQJGroup> GetAllSlotGroupsOfLayer(int layer);
        IEnumerable<IQJGroup> GetAllMatGroupsByPart(IQJPart part);
    }
}
