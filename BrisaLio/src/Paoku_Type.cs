/// <summary>
/// GL_PaoKu_Farm passes this as the count of NewStartCreateEnemy when it brings out one elf.
/// </summary>
public enum Paoku_Type
{
    Elf = 1,
}
