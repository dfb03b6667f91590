namespace veltelix
{
	public class BitUtil{

		public BitUtil()
		{
		}

		/**
		 *  @desc 取逻辑状态通用方法
		 * @param soruce 原逻辑状态 64位整型。
		 * @param unit 逻辑状态位。1~64
		 * @return 当logicUnitStatus位(1~64)为true时，返回 true  否则返回 false。
		 */
		public static bool getLogicStatus(long soruce, int unit)
		{
			long logicUnitStatus = 1L << (unit - 1);
			return logicUnitStatus == (soruce & logicUnitStatus);
		}		

		public static bool hasBit(long src,long bit){
			// True only when every set bit of bit is also set in src; a zero bit always gives
			// true.
			return (bit == (src & bit));
		}

		public static bool hasBit(long src,int bit){
			// A negative int is sign-extended, so it also requires the upper 32 bits.
			return (bit == (src & bit));
		}

		public static bool hasBit(int src,int bit){
			return (bit == (src & bit));
		}

		/**
		 * 
		 * @desc  设置(64位整型)的逻辑状态
		 * @param soruce 原逻辑状态 整型
		 * @param unit 逻辑状态位。1~64
		 * @param isTrue true unit状态为1 即开启  false  unit状态为0. 即关闭
		 * @return soruce 设置后的 64位整型
		 */
		public static long setLogicStatus(long soruce, int unit, bool isTrue)
		{
			// For example unit 3 gives mask 4; setting it on 1 gives 5, clearing it on 5 gives 1.
			long logicUnitStatus = 1L << (unit - 1);
			
			return isTrue ? (soruce | logicUnitStatus) : (soruce & ~logicUnitStatus);
		}

		/**
		 *  @param src 源档位
		 *  @param bit 要添加的档位
		 */
		public static long addBit(long src, long bit){
			return src | bit;
		}		
		
		public static long addBit(long src, int bit){
			return src | (long)bit;		
		}	
		
		public static int addBit(int src, int bit){
			return src | bit;		
		}	


		/**
		 *  @param src 源档位
		 *  @param bit 要删除的档位
		 */
		public static long removeBit(long src,long bit){
			return src & ~bit;
		}	
		
		public static int removeBit(int src,int bit){
			return src & ~bit;
		}	


		public static bool isTrue(int val){
			// Only exactly 1 counts as true; values like 2 are neither true nor false here.
			return (val == 1) ;
		}


		public static bool isFalse(int val){
			return (val == 0) ;
		}
	}
}
