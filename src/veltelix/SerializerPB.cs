using System;
using System.IO;
using ProtoBuf;
using ProtoBuf.Meta;

namespace veltelix {
    public class SerializerPB {
        public SerializerPB() {
        }

        public static T BytesToMsg<T>(byte[] bs) {

            return (T)BytesToMsg(typeof(T), bs);
        }
        public static object BytesToMsg(Type t, byte[] bs) {
            object res = null;
            using (MemoryStream ms = new MemoryStream(bs)) {
                res = RuntimeTypeModel.Default.Deserialize(ms, null, t);
            }
            return res;
        }

        public static byte[] MsgToBytes(object t) {
            byte[] res = null;
            using (MemoryStream ms = new MemoryStream()) {
                Serializer.NonGeneric.Serialize(ms, t);
                res = ms.ToArray();
            }
            return res;
        }
    }
}
