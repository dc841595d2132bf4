/*
 * Six serializable stored values, each keeping a sort direction and the element to sort by. They
 * share the same two fields and constructors but are distinct types, so each one's choice is a
 * separate object, and a method taking one type cannot be given another. Each has an empty
 * constructor that leaves both enums at their zero value and a two-argument one that sets both
 * fields.
 */
using System;
using RenvaNix.Core.Local;
using Alice.View.Friend;

namespace Alice.Data.RelationShip
{
    [Serializable]
    public class RelationShipSortValue : StoredValueBase
    {
        public UserSortAscDescEnum sortAscDesc;
        public UserSortElementEnum sortElement;

        /// <summary>
        /// Declaring the two-argument constructor removes the implicit parameterless one in C#, so
        /// this empty constructor is declared to keep new RelationShipSortValue() and any generic
        /// new() constraint working.
        /// </summary>
        public RelationShipSortValue() {}
        public RelationShipSortValue(UserSortAscDescEnum sortAscDesc, UserSortElementEnum sortElement)
        {
            // Both values are stored as given; no check is made that they are defined enum
            // members.
            this.sortAscDesc = sortAscDesc;
            this.sortElement = sortElement;
        }
    }

    /// <summary>
    /// Same shape as RelationShipSortValue, under its own type.
    /// </summary>
    [Serializable]
    public class RelationshipBlockSortValue : StoredValueBase
    {
        public UserSortAscDescEnum sortAscDesc;
        public UserSortElementEnum sortElement;

        public RelationshipBlockSortValue() {}
        public RelationshipBlockSortValue(UserSortAscDescEnum sortAscDesc, UserSortElementEnum sortElement)
        {
            this.sortAscDesc = sortAscDesc;
            this.sortElement = sortElement;
        }
    }

    [Serializable]
    public class RelationshipFollowSortValue : StoredValueBase
    {
        public UserSortAscDescEnum sortAscDesc;
        public UserSortElementEnum sortElement;

        public RelationshipFollowSortValue() {}
        public RelationshipFollowSortValue(UserSortAscDescEnum sortAscDesc, UserSortElementEnum sortElement)
        {
            this.sortAscDesc = sortAscDesc;
            this.sortElement = sortElement;
        }
    }

    [Serializable]
    public class RelationshipFollowedDeleteSortValue : StoredValueBase
    {
        public UserSortAscDescEnum sortAscDesc;
        public UserSortElementEnum sortElement;

        public RelationshipFollowedDeleteSortValue() {}
        public RelationshipFollowedDeleteSortValue(UserSortAscDescEnum sortAscDesc, UserSortElementEnum sortElement)
        {
            this.sortAscDesc = sortAscDesc;
            this.sortElement = sortElement;
        }
    }

    [Serializable]
    public class RelationshipFollowedSortValue : StoredValueBase
    {
        public UserSortAscDescEnum sortAscDesc;
        public UserSortElementEnum sortElement;

        public RelationshipFollowedSortValue() {}
        public RelationshipFollowedSortValue(UserSortAscDescEnum sortAscDesc, UserSortElementEnum sortElement)
        {
            this.sortAscDesc = sortAscDesc;
            this.sortElement = sortElement;
        }
    }

    [Serializable]
    public class RelationshipRecommendSortValue : StoredValueBase
    {
        public UserSortAscDescEnum sortAscDesc;
        public UserSortElementEnum sortElement;

        public RelationshipRecommendSortValue() {}
        public RelationshipRecommendSortValue(UserSortAscDescEnum sortAscDesc, UserSortElementEnum sortElement)
        {
            this.sortAscDesc = sortAscDesc;
            this.sortElement = sortElement;
        }
    }
}
