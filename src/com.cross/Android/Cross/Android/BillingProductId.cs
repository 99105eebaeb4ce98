/*
 * The values count up from 20: diamond_1 is 20 and diamond_6 is 25.
 */
namespace Cross.Android {
    public enum BillingProductId {
        wanwansheep_diamond_1 = 20,
        wanwansheep_diamond_2,
        wanwansheep_diamond_3,
        wanwansheep_diamond_4,
        wanwansheep_diamond_5,
        wanwansheep_diamond_6,
    }
}
