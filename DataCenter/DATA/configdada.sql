CREATE TABLE WebUrl (
    wID INTEGER PRIMARY KEY AUTOINCREMENT,
    wName TEXT,
    wValues TEXT,
    wstat INTEGER,
    wEmail TEXT
);

CREATE TABLE CheckWebLog (
    L_ID INTEGER PRIMARY KEY AUTOINCREMENT,
    L_Email TEXT,
    L_WebName TEXT,
    L_WebURL TEXT,
    L_State TEXT,
    L_Type INTEGER,
    L_DateTime TEXT DEFAULT (datetime('now', 'localtime')),
    L_Sendif TEXT,
    L_DistinguishStr TEXT
);
