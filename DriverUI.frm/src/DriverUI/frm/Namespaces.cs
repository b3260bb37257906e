// PopupControls imports this namespace but uses nothing from it.
namespace HDP6600tst
{
}
