// The game's item namespace: rooms 96 and 97 import it and use nothing of it.
namespace ItemList
{
}
