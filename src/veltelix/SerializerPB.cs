using System;

namespace veltelix {
    public class SerializerPB {
        public SerializerPB() {
        }

        public static T BytesToMsg<T>(byte[] bs) {

            return (T)BytesToMsg(typeof(T), bs);
        }
        public static object BytesToMsg(Type t, byte[] bs) {
            object res = null;
            return res;
        }

        public static byte[] MsgToBytes(object t) {
            byte[] res = null;
            return res;
        }
    }
}
