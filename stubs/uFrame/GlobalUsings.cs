// Stand-in detail for uFrame: generated view models name ISerializerStream with only the uFrame.MVVM
// and uFrame.Kernel imports, as uFrame made it visible there. One project-wide alias does the same
// here without importing the rest of uFrame.Serialization.
global using ISerializerStream = uFrame.Serialization.ISerializerStream;
