/*
 * Moves one requirement's id, key1 and value in AMF form. Deserialize reads the three fields and
 * derives intId. Serialize creates a new AMF object in source, writes the fields under the same
 * keys, and returns it.
 */
using System;
using NativeAmf;

namespace RemoteData
{
    public class RequirementMessage : RemoteMessage
    {
        public string requirementId;
        public int key1;
        public int value;

        public RequirementMessage() { }

        public RequirementMessage(string requirementId, int key1, int value)
        {
            this.requirementId = requirementId;
            this.key1          = key1;
            this.value         = value;
        }

        public override void Deserialize()
        {
            requirementId = GetString("requirement_id", false);
            key1          = GetInt("key1", false);
            value         = GetInt("value", false);
            // Messages with the same requirementId but different key1 get different ids, while
            // value plays no part. System.HashCode is seeded per process, so intId only holds
            // within one run.
            intId         = HashCode.Combine(requirementId, key1);
        }

        public override AmfPtr Serialize()
        {
            source = AmfPlugin.CreateNew();
            WriteString("requirement_id", requirementId);
            WriteInt("key1",              key1);
            WriteInt("value",             value);
            return source;
        }

        public override string ToString()
        {
            return string.Format("RequirementMessage: requirementId: {0}; key1: {1}; value: {2};", 
                                 requirementId, key1, value);
        }
    }
}
