/*
 * Slot filters for list filtering, each with a Check predicate and a text Search predicate over a
 * SlotController. The base class only guards against a missing controller or model, and the
 * subclasses call it before reading the model's entry. Title and id filters match
 * case-insensitively by substring, while the type filter matches by kind id in Check.
 */
using UnityEngine;

using System;

using SolleTo.Infrastructure;

using InventoryModule;

namespace InventoryViewModule {
    public class SlotFilter : ListsFilter.Filter<SlotController> {
        protected bool ItemIsInited(SlotController obj) {
            if (obj == null) {
                return false;
            }
            if (obj.Model == null) {
                return false;
            }
            return true;
        }

        public override bool Check(SlotController obj) {
            return false;
        }

        /// <summary>
        /// Subclasses use this as the null guard before touching obj.Model.
        /// </summary>
        public override bool Search(SlotController obj, string str) {
            return ItemIsInited(obj);
        }
    }

    public class TitleFilter : SlotFilter
    {
        public override bool Check(SlotController obj)
        {
            return false;
        }

        public override bool Search(SlotController obj, string str)
        {
            if (!base.Search(obj, str) || obj.Model.Entry == null) {
                return false;
            }
            // Case-insensitive substring match, so "sw" matches a title "Sword".
            return obj.Model.Entry.title.IndexOf(str, StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }


    public class EntryIdFilter : SlotFilter {
        public override bool Check(SlotController obj) {
            // Searching for an empty string matches every slot whose model has an entry, because IndexOf
            // returns 0 for it.
            return this.Search(obj, string.Empty);
        }

        public override bool Search(SlotController obj, string str) {
            if (!base.Search(obj, str) || obj.Model.Entry == null) {
                return false;
            }
            // The numeric id is matched as text, so id 1234 matches "23" as well as "1234".
            return obj.Model.Entry.id.ToString().IndexOf(str,
                   StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }

    public class EntryTypeFilter : SlotFilter {
        private int typeid_; 

        public EntryTypeFilter(int typeid) {
            typeid_ = typeid;
        }

        public override bool Check(SlotController obj) {
            if(!ItemIsInited(obj)) {
                return false;
            }
            // Empty slots and slots without an entry pass too, so a type filter never hides
            // blanks; Search is inherited and only checks that the slot is set up.
            return obj.Model.IsEmpty || obj.Model.Entry == null ||
                    obj.Model.Entry.kind_id == typeid_;
        }
    }
}
