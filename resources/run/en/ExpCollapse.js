var L_COLLAPSE_TEXT="Collapse";
var L_EXPAND_TEXT="Expand";
