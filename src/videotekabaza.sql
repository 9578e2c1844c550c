CREATE TABLE clanovi (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    ime TEXT,
    prezime TEXT,
    brojclana TEXT,
    adresa TEXT,
    telefon TEXT,
    napomena TEXT,
    email TEXT
);

CREATE TABLE filmovi (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    brojfilma TEXT,
    naziv TEXT,
    glumac1 TEXT
);

CREATE TABLE izdaja (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    idfilma TEXT,
    idkorisnika TEXT,
    cijena TEXT,
    brojdana TEXT,
    dpodizanja DATETIME,
    dvracanja TEXT,
    duzenifilm TEXT
);
