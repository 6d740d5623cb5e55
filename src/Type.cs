/// <summary>
/// Item categories for shopping lists. Null is the first member, and therefore the default, and
/// marks an empty list slot.
/// </summary>
public enum Type
{
    Null,红色,黄色,绿色,紫色, 蔬菜, Fruits, Drinks, 酒, 肉类, 鱼类, 日用品, Clothes, 清洁用品,
    Cake, Shoes, Lamp, Football, Christmas, Rag_Doll, KitchenUtensils, Umbrella, Headphones, Suitcase, Flower, Mop, Flavouring, 五金, Juicer, Laptop,
    Book, Comb, Medkit, Bike, Printer, Hairdrier, Doughnut, Keyboard, Camera, Razor, Hat, Watch, Candle, Lipstick, Skateboard, IceCream, Instrument, Skirt
};
