// Stand-in for SimpleJSON, which can't be had here: nothing of it is called, only the using lines
// of src/ need its namespace.
namespace SimpleJSON { }
